/*
 * Settings window: opening it copies the music, sound and autosave flags from Settings into their
 * toggles, asks GameLogic on the Game object to upload the score, and then shows the window;
 * closing hides it and runs an empty data-handling step.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Setting : MonoBehaviour {
	
	public Transform thisUI;	//本窗体
	public Transform Game;
	
	//打开窗口
	public void OpenWindow () {
		LoadData ();	//读取数据
		thisUI.gameObject.SetActive(true);
	}
	
	//关闭窗口
	public void CloseWindow () {
		thisUI.gameObject.SetActive(false);
		DealWithData ();	//处理数据
	}
	
	//读取各种数据
	void LoadData () {
		thisUI.Find("window/tog_music").GetComponent<Toggle>().isOn = Settings.IsMusicOn();
		thisUI.Find("window/tog_sound").GetComponent<Toggle>().isOn = Settings.IsSoundOn();
		thisUI.Find("window/tog_autosave").GetComponent<Toggle>().isOn = Settings.IsAutoSaveOn();

		Game.GetComponent<GameLogic> ().UploadScore ();
	}

	//处理数据
	void DealWithData () {


	}



	void Start () {

	
	}
	

	void Update () {
		
		
		
	}
	
	
}
