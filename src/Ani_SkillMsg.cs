/// <summary>
/// One queued skill message: like a fly-in gain, with "msg" as its content and a longer show time.
/// </summary>
public class Ani_SkillMsg : Ani_GetMoney
{
    public Ani_SkillMsg()
    {
        showTime = 3.0f;
        content = "msg";
    }

    public void DelayShow(float delay)
    {
        DelayShow(delay, null);
    }
}
