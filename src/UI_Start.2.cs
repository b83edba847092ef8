using UnityEngine;
using UnityEngine.UI;

public class UI_Start : MonoBehaviour {
	
	public Transform thisUI;	//本窗体

	//打开窗口
	public void OpenWindow () {
		// Same order as the other windows: load data first, then show the window.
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


	}

	//处理数据
	void DealWithData () {

		
	}
	
	
	void Start () {
		
		
	}
	
	
	void Update () {
		
		
		
	}
	
	
}
