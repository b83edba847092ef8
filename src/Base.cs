/// <summary>
/// Shared helpers for countdown text and ad rewards.
/// </summary>
public class Base
{
    /// <summary>
    /// "mm:ss" with hours folded into the minutes, e.g. 3725 seconds gives "62:05". A negative
    /// time shows "00:00".
    /// </summary>
    public static string GetCountdown(float seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }

        int time = (int)seconds;
        return string.Format("{0:D2}:{1:D2}", time / 60, time % 60);
    }

    /// <summary>
    /// 0=资金（随天数倍增）,1=物资,2=爱心; any other type gives 0.
    /// </summary>
    public static int GetAdRewardNum(int type)
    {
        int num = 0;
        if (type == 0)
        {
            num = (int)(GameDefine.AdRewardNum[0] * GameData.GetMoneyScale());
        }
        else if (type == 1)
        {
            num = GameDefine.AdRewardNum[1];
        }
        else if (type == 2)
        {
            num = GameDefine.AdRewardNum[2];
        }

        return num;
    }
}
