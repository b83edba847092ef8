/*
 * Shows the ad-reward window with its money, gem and wuzi amounts, pausing world time and muting
 * background music while it is open. While the window is visible, Update reruns RefreshUI every
 * GameDefine.perWorldTime seconds. Each run updates the cooldown, which is GameDefine.awardTime
 * minus the time elapsed since GameData.Player.ADAward_Time. Closing restores music through
 * Settings.MusicInit, hides the choice panel and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Award : MonoBehaviour
{
	public Transform thisUI;
	float timekeeping;

	public void OpenWindow()
	{
		LoadData();
		thisUI.gameObject.SetActive(true);
		GameLogic.WorldTimePause();
	}

	public void CloseWindow()
	{
		thisUI.gameObject.SetActive(false);
		DealWithData();
		GameLogic.WorldTimeContinue();
	}

	void LoadData()
	{
		// GameObject.Find returns null when no active object is named BackgroundMusic, and the
		// next line then throws.
		Transform backmusic = GameObject.Find("BackgroundMusic").gameObject.transform;
		backmusic.GetComponent<AudioSource>().mute = true;
		// The indexes do not follow display order: money uses reward index 0, gem uses 2 and wuzi
		// uses 1.
		thisUI.Find("window/txt_tip/awards/money/num").GetComponent<Text>().text = Base.GetAdRewardNum(0).ToString();
		thisUI.Find("window/txt_tip/awards/gem/num").GetComponent<Text>().text = Base.GetAdRewardNum(2).ToString();
		thisUI.Find("window/txt_tip/awards/wuzi/num").GetComponent<Text>().text = Base.GetAdRewardNum(1).ToString();
		
		RefreshUI();
	}

	void DealWithData()
	{
		Settings.MusicInit();
		CloseChoice();
	}

	public void OpenChoice()
	{
		thisUI.Find("window/choice").gameObject.SetActive(true);
	}

	public void CloseChoice()
	{
		thisUI.Find("window/choice").gameObject.SetActive(false);
	}

	public void RefreshUI()
	{
		// For example, an awardTime of 300 with 120 seconds elapsed leaves a countdown of 180.
		float countdown = GameDefine.awardTime - GameLogic.GetRealTimeLong(GameData.Player.ADAward_Time);

        // An empty stored time forces the wait to zero, whatever GetRealTimeLong returned for it.
        if (GameData.Player.ADAward_Time == "")
        {
			countdown = 0;
        }
        // With ads removed, the view button stays hidden and the get button appears once the
        // countdown reaches zero. Hitting the daily count limit changes only the message text.
        if (Settings.IsADRemoved())
        {
			thisUI.Find("window/btn_view").gameObject.SetActive(false);

			thisUI.Find("window/btn_get").gameObject.SetActive(false);
			thisUI.Find("window/txt_tip").gameObject.SetActive(false);
			thisUI.Find("window/txt_tip1").gameObject.SetActive(true);
			string tip = string.Format("正在努力搜索奖励，稍等{0}", countdown.ToString("f0"));
			if (GameData.Player.ADAward_Count >= GameDefine.MaxGetAwardGemCount_OneDay)
			{
				tip = "每日广告奖励次数已达上限";
			}
			thisUI.Find("window/txt_tip1").GetComponent<Text>().text =  tip;


            if (countdown <= 0)
			{
				thisUI.Find("window/btn_get").gameObject.SetActive(true);
				thisUI.Find("window/txt_tip1").gameObject.SetActive(false);
			}
			return;
        }

		if (Settings.viewAD_Award == 1)
		{
			thisUI.Find("window/btn_view").gameObject.SetActive(false);
			thisUI.Find("window/btn_get").gameObject.SetActive(true);
		}
		else
		{
			thisUI.Find("window/btn_view").gameObject.SetActive(true);
			thisUI.Find("window/btn_get").gameObject.SetActive(false);
		}
        if (GameData.Player.ADAward_Time != "")
        {
            // Only a negative countdown shows the plain label; zero or more shows the remaining
            // time through Base.GetCountdown.
            if (countdown < 0)
			{
				thisUI.Find("window/btn_view/Text").GetComponent<Text>().text = "观看";
			}
			else
			{
				thisUI.Find("window/btn_view/Text").GetComponent<Text>().text = "请等待" + string.Format(" ({0})",Base.GetCountdown(countdown));
			}
		}
        else
        {
			thisUI.Find("window/btn_view/Text").GetComponent<Text>().text = "观看";
		}
	}

	public void CloseTips()
	{
        thisUI.Find("window/tips").gameObject.SetActive(false);
        Settings.ViewAdSuccess();
    }

	void Start()
	{

	}

	void Update()
	{
		if (!thisUI.gameObject.activeSelf)
		{
			return;
		}
		// Time accumulates only while the window is active, so the refresh timer is frozen while
		// it is hidden.
		timekeeping += Time.deltaTime;
		if (timekeeping >= GameDefine.perWorldTime)
		{
			timekeeping = 0f;
			RefreshUI();
		}
	}
}
