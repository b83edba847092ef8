/// <summary>
/// One queued tip message: like a fly-in gain, with "msg" as its content and a longer show time.
/// </summary>
public class Ani_SkillMsg2 : Ani_GetMoney
{
    public Ani_SkillMsg2()
    {
        showTime = 3.0f;
        content = "msg";
    }

    public void DelayShow(float delay)
    {
        DelayShow(delay, null);
    }
}
