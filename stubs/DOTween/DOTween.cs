// Stand-in for the DOTween tweening library: src/ imports its two namespaces and calls nothing in them.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}

namespace DG.Tweening.Core
{
    public static class DOTweenSettings
    {
    }
}
