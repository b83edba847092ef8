/*
 * Lists GameDefine.MaxSaveIndex save slots, reading each slot's data from PlayerPrefs keys built
 * as "save" + index + field name. A slot counts as used only when "SaveIndex-" + index holds
 * "yes". Used slots show name, day, ZhiyuNum and SiwangNum; unused ones show a new-game label with
 * cure, death and delete hidden.
 */
using UnityEngine;
using UnityEngine.UI;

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
		Transform grid = thisUI.Find("window/scroll/grid");
		for (int i = 0; i < GameDefine.MaxSaveIndex; i++)
		{
			Transform row = Instantiate(grid.Find("child"));
			row.SetParent(grid, false);
			row.GetComponent<OptionData>().ID = i;
			row.gameObject.SetActive(true);
			bool used = false;
			if (PlayerPrefs.GetString("SaveIndex-" + i) == "yes")
			{
				row.Find("name").GetComponent<Text>().text = PlayerPrefs.GetString("save" + i + "Name");
				// The day comes from element 0 of the stored WorldTime int array; for slot 2, for
				// example, the key is save2WorldTime.
				row.Find("time").GetComponent<Text>().text = string.Format("第{0}天", PlayerPrefsX.GetIntArray("save" + i + "WorldTime")[0]);
				row.Find("cure/num").GetComponent<Text>().text = PlayerPrefs.GetInt("save" + i + "ZhiyuNum").ToString();
				row.Find("death/num").GetComponent<Text>().text = PlayerPrefs.GetInt("save" + i + "SiwangNum").ToString();
				used = true;
			}
			else
			{
				row.Find("name").GetComponent<Text>().text = "新游戏";
			}
			row.Find("cure").gameObject.SetActive(used);
			row.Find("death").gameObject.SetActive(used);
			row.Find("btn_delete").gameObject.SetActive(used);
		}
	}

	void DealWithData()
	{
		foreach (Transform item in thisUI.Find("window/scroll/grid"))
		{
			// The template row carries ID -99 and survives; every cloned row is destroyed.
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
