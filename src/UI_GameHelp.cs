/*
 * Shows and hides the help window; opening it also closes guide tip 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GameHelp : MonoBehaviour
{
	public Transform thisUI;
	int sId = 0;
	public void OpenWindow()
	{
		LoadData();
		thisUI.gameObject.SetActive(true);
		GuideTip.CloseGuideTip(6);
	}

	public void OpenWindow2()
	{
		// Invoke calls OpenWindow by name after two seconds, so renaming that method silently
		// breaks this delayed open.
		Invoke("OpenWindow", 2f);
	}

	public void CloseWindow()
	{
		thisUI.gameObject.SetActive(false);
		DealWithData();
	}

	public void LoadData()
	{
		switch (sId) {

			default:
				break;
		}
	}

	void DealWithData()
	{

	}

	void Start()
	{

	}

	void Update()
	{
       
	}


}
