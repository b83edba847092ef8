/*
 * Shows a focus-reward window and grants GameDefine.focusAwardMoney once, when the entered code
 * matches GameDefine.focusCode, recording the claim in GameData.Player.GetFocusAward.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Focus : MonoBehaviour
{
	public Transform thisUI;

	public void OpenWindow()
	{
		LoadData();
		GameLogic.WorldTimePause();
		thisUI.gameObject.SetActive(true);
	}

	public void CloseWindow()
	{
		GameLogic.WorldTimeContinue();
		thisUI.gameObject.SetActive(false);
		DealWithData();
	}

	void LoadData()
	{
		thisUI.Find("window/award/num").GetComponent<Text>().text = GameDefine.focusAwardMoney.ToString();
	}

	void DealWithData()
	{
	}

	public void GetAward(Text code)
	{
		// The already-claimed check runs first, so a player who has claimed gets message 770 even
		// with a wrong code. The code comparison is exact and case-sensitive.
		if (GameData.Player.GetFocusAward == 1)
		{
			GameTip.SystemMsg(LanguageBase.GetString(770));
			return;
		}
		if (code.text != GameDefine.focusCode)
		{
			GameTip.SystemMsg(LanguageBase.GetString(771));
			return;
		}
		GameData.SetMoney(GameDefine.focusAwardMoney);
		GameData.Player.GetFocusAward = 1;
		Settings.CheckShare();
		GameTip.SystemMsg(LanguageBase.GetString(772));
		CloseWindow();
	}

	void Start()
	{
	
	}

	void Update()
	{
	
	}
}
