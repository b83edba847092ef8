using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the fly-in animations for gains. Each new one waits for those already showing so they do
/// not overlap.
/// </summary>
public class UI_Ani : MonoBehaviour
{
	public Transform uiAni;
	public Transform uiAni2;
	public Transform getmoney;
	public Transform getgem;
	public Transform getwuzi;
    public Transform getmoney2;
  
    /// <summary>
    /// Any anitype outside the four listed leaves transform null, and the Instantiate call then
    /// fails.
    /// </summary>
    public void PlayGetMoney(int anitype, int num, bool big)
	{
		Transform transform = null;
		if (anitype == (int)Tip_FlyType.getmoney)
		{
			transform = getmoney;
		}
        else if (anitype == (int)Tip_FlyType.getgem)
        {
			transform = getgem;

		} else if (anitype == (int)Tip_FlyType.getwuzi)
		{
			transform = getwuzi;
		}
        else if (anitype == (int)Tip_FlyType.getmoney2)
        {
            transform = getmoney2;
        }
        // Delay is the sum of the time left on each active animation, with each capped at 0.5s.
        // For example, 1.2s and 0.3s left gives 0.5 + 0.3 = 0.8s.
        float lefttime = 0f;
		foreach (Transform item in uiAni)
		{
			if (item.gameObject.activeSelf)
			{
				if ((bool)item.GetComponent<Ani_GetMoney>())
				{
					float num2 = item.GetComponent<Ani_GetMoney>().lefttime;
					if (num2 > 0.5f)
					{
						num2 = 0.5f;
					}
					lefttime += num2;
				}
			}
		}
		if (lefttime < 0f)
		{
			lefttime = 0f;
		}
		Transform transform2 = Instantiate(transform);
		// getmoney2 goes under uiAni2, but only children of uiAni are counted for the delay.
		if(anitype == (int)Tip_FlyType.getmoney2)
        {
            transform2.SetParent(uiAni2, false);
        } else
        {
            transform2.SetParent(uiAni, false);
        }
		
		transform2.Find("back/num").GetComponent<Text>().text = num.ToString();
		transform2.gameObject.SetActive(true);

		if (big)
		{
			transform2.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "big");
		}
		else
		{
			transform2.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "normal");
		}

		// The big flag is reset after every animation, so a caller has to set it again for each
		// gain.
		GameLogic.IsGetBigMoney = false;
	}

	/// <summary>
	/// Long-count variant for money and gems only. Any other anitype leaves transform null.
	/// </summary>
	public void PlayGetMoney_L(int anitype,long num, bool big)
	{
		Transform transform = null;
		if (anitype == (int)Tip_FlyType.getmoney)
		{
			transform = getmoney;
		}
		else if (anitype == (int)Tip_FlyType.getgem)
		{
			transform = getgem;
		}
		float lefttime = 0f;
		foreach (Transform item in uiAni)
		{
			if (item.gameObject.activeSelf)
			{
				if ((bool)item.GetComponent<Ani_GetMoney>())
				{
					float num2 = item.GetComponent<Ani_GetMoney>().lefttime;
					if (num2 > 0.5f)
					{
						num2 = 0.5f;
					}
					lefttime += num2;
				}
			}
		}
		if (lefttime < 0f)
		{
			lefttime = 0f;
		}
		Transform transform2 = Instantiate(transform);
		transform2.SetParent(uiAni, false);
		transform2.Find("back/num").GetComponent<Text>().text = num.ToString();
		transform2.gameObject.SetActive(true);

		if (big)
		{
			transform2.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "big");
		}
		else
		{
			transform2.GetComponent<Ani_GetMoney>().DelayShow(lefttime, "normal");
		}

		GameLogic.IsGetBigMoney = false;
	}
}
