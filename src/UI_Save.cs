using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Save slot list, with one row for each index from 0 to MaxSaveIndex-1.
/// </summary>
public class UI_Save : MonoBehaviour
{
	public Transform thisUI;

	public void OpenWindow()
	{
		LoadData();
		thisUI.gameObject.SetActive(true);
	}

	public void CloseWindow()
	{
		thisUI.gameObject.SetActive(false);
		DealWithData();
	}

	void LoadData()
	{
		Transform transform = thisUI.Find("window/scroll/grid");
		for (int i = 0; i < GameDefine.MaxSaveIndex; i++)
		{
			Transform transform2 = Instantiate(transform.Find("child"));
			transform2.SetParent(transform, false);
			transform2.GetComponent<OptionData>().ID = i;
			transform2.gameObject.SetActive(true);
			bool active = false;
			bool active2 = false;
			bool active3 = false;
			// A slot counts as used only when SaveIndex-i is exactly "yes". Its WorldTime array
			// must then be non-empty, or reading element 0 throws.
			if (PlayerPrefs.GetString("SaveIndex-" + i) == "yes")
			{
				transform2.Find("name").GetComponent<Text>().text = PlayerPrefs.GetString("save" + i + "Name");
				transform2.Find("time").GetComponent<Text>().text = string.Format("第{0}天", PlayerPrefsX.GetIntArray("save" + i + "WorldTime")[0]);
				transform2.Find("cure/num").GetComponent<Text>().text = PlayerPrefs.GetInt("save" + i + "ZhiyuNum").ToString();
				transform2.Find("death/num").GetComponent<Text>().text = PlayerPrefs.GetInt("save" + i + "SiwangNum").ToString();
				active3 = true;
				// Cure, death and delete are only shown for used slots. Empty slots show the
				// new-game label.
				active = (active2 = true);
			}
			else
			{
				transform2.Find("name").GetComponent<Text>().text = "新游戏";
			}
			transform2.Find("cure").gameObject.SetActive(active);
			transform2.Find("death").gameObject.SetActive(active2);
			transform2.Find("btn_delete").gameObject.SetActive(active3);
		}
	}

	void DealWithData()
	{
		foreach (Transform item in thisUI.Find("window/scroll/grid"))
		{
			if (item.GetComponent<OptionData>().ID != -99)
			{
				Destroy(item.gameObject);
			}
		}
	}

	void Start()
	{
	
	}

	void Update()
	{
	
	}
}
