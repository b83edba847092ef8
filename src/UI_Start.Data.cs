/*
 * This half of the partial UI_Start holds the window reference and empty stubs for loading data,
 * handling data and Update.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UI_Start : MonoBehaviour {
	
	public Transform thisUI;	//本窗体

	//读取各种数据
	void LoadData () {


	}

	//处理数据
	void DealWithData () {

		
	}
	
	
	void Update () {
		
		
		
	}
	
	
}
