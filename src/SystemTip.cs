/*
 * Builds modal tip dialogs by cloning one of several template windows under the Tip container,
 * filling in its text and showing it. Every show method first pauses world time and turns on the
 * UI_back backdrop. CloseTip undoes both only when the window being closed is the last child of
 * Tip, so stacked tips keep the game paused until the final one closes. SystemTip_OpenWindow
 * stores its type on the clone's OptionData, and View_OpenWindow later reads that type back to
 * pick which game window to open once the tip is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemTip : MonoBehaviour
{
	public Transform Game;
	public Transform UI_systemTip;
	public Transform UI_systemTip_getwuzi;
	public Transform UI_systemTip_getbackitem;
	public Transform UI_systemTip_changeposition;
	public Transform UI_systemTip_destroy;
	public Transform UI_systemTip_openwindow;

	public Transform UI_back;
	public Transform Tip;

	public void ShowTip(string tip, bool record)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip, new Vector3(0f, 0f, 0f), UI_systemTip.rotation);
		// Passing false keeps the clone's local position, rotation and scale, so the window sits
		// at Tip's origin rather than being shifted to stay at the world point it was created at.
		tipWindow.SetParent(Tip, false);
		// The child paths are fixed, so each template must contain img_back/img_txtback/txt_tip,
		// or Find returns null and the text assignment throws.
		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
        if(record)
        {
			tipWindow.Find("img_back/btn_confirm/Text").GetComponent<Text>().text = LanguageBase.GetString(22);
        } else
        {
			tipWindow.Find("img_back/btn_confirm/Text").GetComponent<Text>().text = LanguageBase.GetString(22);

		}
		tipWindow.gameObject.SetActive(true);
	}

	public void ShowTip_Sound(string tip, bool record)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip, new Vector3(0f, 0f, 0f), UI_systemTip.rotation);
		tipWindow.SetParent(Tip, false);
		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		tipWindow.Find("img_back/btn_confirm/Text").GetComponent<Text>().text = LanguageBase.GetString(22);
		tipWindow.gameObject.SetActive(true);

		// The sound plays only when the stored SoundOn string is exactly "yes"; a missing key
		// reads as an empty string, so the window stays silent.
		if (PlayerPrefs.GetString("SoundOn") == "yes")
		{
			tipWindow.GetComponent<AudioSource>().enabled = true;
			tipWindow.GetComponent<AudioSource>().Play();
		}
	}

	public void CloseTip(GameObject self)
	{
		// This check runs before Destroy because Destroy is deferred to the end of the frame, so
		// the closing window still counts as a child here and a count of 1 means it is the last
		// open tip.
		if (Tip.childCount == 1)
		{
			UI_back.gameObject.SetActive(false);
			GameLogic.WorldTimeContinue();
		}
		Destroy(self);
	}

	public void SystemTip_GetWuzi(string tip)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip_getwuzi, new Vector3(0f, 0f, 0f), UI_systemTip_getwuzi.rotation);
		tipWindow.SetParent(Tip, false);

		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		tipWindow.gameObject.SetActive(true);
	}

	public void SystemTip_GetBackItem(string tip)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip_getbackitem, new Vector3(0f, 0f, 0f), UI_systemTip_getbackitem.rotation);
		tipWindow.SetParent(Tip, false);

		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		tipWindow.gameObject.SetActive(true);
	}

	public void SystemTip_ChangePosition(string tip)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip_changeposition, new Vector3(0f, 0f, 0f), UI_systemTip_changeposition.rotation);
		tipWindow.SetParent(Tip, false);

		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		tipWindow.gameObject.SetActive(true);
	}

	public void SystemTip_Destroy(string tip)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip_destroy, new Vector3(0f, 0f, 0f), UI_systemTip_destroy.rotation);
		tipWindow.SetParent(Tip, false);

		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		tipWindow.gameObject.SetActive(true);
	}

	public void SystemTip_OpenWindow(string tip, int type)
	{
		GameLogic.WorldTimePause();
		UI_back.gameObject.SetActive(true);
		Transform tipWindow = Instantiate(UI_systemTip_openwindow, new Vector3(0f, 0f, 0f), UI_systemTip_openwindow.rotation);
		tipWindow.SetParent(Tip, false);
		// The type is kept on the window itself, so View_OpenWindow can recover it from the
		// button's GameObject without any other state.
		tipWindow.GetComponent<OptionData>().ID = type;
		tipWindow.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
		// Any type other than 0, 1 or 2 leaves the view button label empty.
		string viewText = "";
		if (type == 0)
		{
			viewText = LanguageBase.GetString(857);
		}
		else if (type == 1)
		{
			viewText = LanguageBase.GetString(858);
		}
		else if (type == 2)
		{
			viewText = LanguageBase.GetString(859);
		}
		tipWindow.Find("img_back/btn_view/Text").GetComponent<Text>().text = viewText;
		tipWindow.gameObject.SetActive(true);
	}

	public void View_OpenWindow(GameObject obj)
	{
		int type = obj.GetComponent<OptionData>().ID;
		// The type is read before CloseTip destroys the object. If this was the last tip, time
		// resumes before the chosen window's OpenWindow runs, and UI_Award's OpenWindow then
		// pauses time again.
		CloseTip(obj);
		if (type == 0)
		{
			Game.GetComponent<UI_Goal>().OpenWindow();
		}
		else if (type == 1)
		{
			Game.GetComponent<UI_Upgrade>().OpenWindow();
		}
		else if (type == 2)
		{
			Game.GetComponent<UI_Award>().OpenWindow();
		}
	}
}
