/*
 * Spawns a floating reward-count animation from one of several templates and staggers it behind
 * the ones already playing. The delay is the sum of each active Ani_GetMoney child's remaining
 * time, with each capped at 0.5 seconds. For example, three active items at 0.2, 0.9 and 0.4
 * seconds make the new one wait 0.2 + 0.5 + 0.4 = 1.1 seconds. Both methods clear
 * GameLogic.IsGetBigMoney after spawning.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Ani : MonoBehaviour
{
	public Transform uiAni;
	public Transform uiAni2;
	public Transform getmoney;
	public Transform getgem;
	public Transform getwuzi;
    public Transform getmoney2;
  
    /// <summary>
    /// Any anitype outside the four listed leaves template null, and the Instantiate call then
    /// fails.
    /// </summary>
    public void PlayGetMoney(int anitype, int num, bool big)
	{
		Transform template = null;
		if (anitype == (int)Tip_FlyType.getmoney)
		{
			template = getmoney;
		}
        else if (anitype == (int)Tip_FlyType.getgem)
        {
			template = getgem;

		} else if (anitype == (int)Tip_FlyType.getwuzi)
		{
			template = getwuzi;
		}
        else if (anitype == (int)Tip_FlyType.getmoney2)
        {
            template = getmoney2;
        }
        // Only children of uiAni count toward the delay, even for getmoney2 clones, which are
        // parented under uiAni2.
        float lefttime = 0f;
		foreach (Transform item in uiAni)
		{
			if (item.gameObject.activeSelf)
			{
				if (item.GetComponent<Ani_GetMoney>())
				{
					float itemLeftTime = item.GetComponent<Ani_GetMoney>().lefttime;
					if (itemLeftTime > 0.5f)
					{
						itemLeftTime = 0.5f;
					}
					lefttime += itemLeftTime;
				}
			}
		}
		// A negative remaining time on an item can pull the sum below zero; the clamp keeps the
		// delay passed to DelayShow non-negative.
		if (lefttime < 0f)
		{
			lefttime = 0f;
		}
		Transform clone = Instantiate(template);
		if(anitype == (int)Tip_FlyType.getmoney2)
        {
            clone.SetParent(uiAni2, false);
        } else
        {
            clone.SetParent(uiAni, false);
        }
		
		clone.Find("back/num").GetComponent<Text>().text = num.ToString();
		clone.gameObject.SetActive(true);

		// The string passed to DelayShow picks the animation variant: "big" or "normal".
		if (big)
		{
			clone.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "big");
		}
		else
		{
			clone.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "normal");
		}

		GameLogic.IsGetBigMoney = false;
	}

	/// <summary>
	/// Long-count variant for money and gems only. Any other anitype leaves template null.
	/// </summary>
	public void PlayGetMoney_L(int anitype,long num, bool big)
	{
		Transform template = null;
		if (anitype == (int)Tip_FlyType.getmoney)
		{
			template = getmoney;
		}
		else if (anitype == (int)Tip_FlyType.getgem)
		{
			template = getgem;
		}
		float lefttime = 0f;
		foreach (Transform item in uiAni)
		{
			if (item.gameObject.activeSelf)
			{
				if (item.GetComponent<Ani_GetMoney>())
				{
					float itemLeftTime = item.GetComponent<Ani_GetMoney>().lefttime;
					if (itemLeftTime > 0.5f)
					{
						itemLeftTime = 0.5f;
					}
					lefttime += itemLeftTime;
				}
			}
		}
		if (lefttime < 0f)
		{
			lefttime = 0f;
		}
		// Unlike PlayGetMoney, every clone here goes under uiAni.
		Transform clone = Instantiate(template);
		clone.SetParent(uiAni, false);
		clone.Find("back/num").GetComponent<Text>().text = num.ToString();
		clone.gameObject.SetActive(true);

		if (big)
		{
			clone.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "big");
		}
		else
		{
			clone.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "normal");
		}

		GameLogic.IsGetBigMoney = false;
	}
}
