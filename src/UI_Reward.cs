using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a list of rewards. Each entry is {id, count}, and entries with the same id are merged into
/// one row.
/// </summary>
public class UI_Reward : MonoBehaviour
{
	public Transform thisUI;
	public Transform Game;
	Transform itemList;
	List<int[]> items = new List<int[]>();

	public void OpenWindow(List<int[]> items_)
	{
		// Old rows are cleared before new ones are built, so opening twice does not duplicate
		// rows.
		items = items_;
		DealWithData();
		LoadData();
		if (PlayerPrefs.GetString("SoundOn") == "yes")
		{
			thisUI.Find("window").GetComponent<AudioSource>().mute = false;
		}
		else
		{
			thisUI.Find("window").GetComponent<AudioSource>().mute = true;
		}
		thisUI.gameObject.SetActive(true);
	}

	public void CloseWindow()
	{
		thisUI.gameObject.SetActive(false);
		DealWithData();
	}

	void LoadData()
	{
		List<int[]> list = new List<int[]>();
		for (int i = 0; i < items.Count; i++)
		{
			// The merge does a linear search, O(n²), which is fine for short lists. For example,
			// {-1,5},{-1,3} gives {-1,8}.
			if (list.Count == 0)
			{
				list.Add(new int[2]
				{
					items[i][0],
					items[i][1]
				});
				continue;
			}
			bool flag = false;
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j][0] == items[i][0])
				{
					list[j][1] += items[i][1];
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				list.Add(new int[2]
				{
					items[i][0],
					items[i][1]
				});
			}
		}
		for (int k = 0; k < list.Count; k++)
		{
			int num = list[k][0];
			int num2 = list[k][1];
			Transform transform = Instantiate(itemList.Find("child"));
			transform.SetParent(itemList, false);
			transform.GetComponent<OptionData>().ID = num;
			transform.name = num.ToString();
			Sprite sprite;
			string text = "";


			// -1 uses icon 0. -2 and every other id use icon 1, and only -1 and -2 explicitly
			// clear the name.
			if (num == -1)
			{

				sprite = GameLogic.Icons[0];
				text = "";

			} else if (num == -2)
			{
				sprite = GameLogic.Icons[1];
				text = "";
			}
			else
			{
				sprite = GameLogic.Icons[1];
			}

			transform.Find("icon").GetComponent<Image>().sprite = sprite;
			transform.Find("count").GetComponent<Text>().text = num2.ToString();
			transform.Find("name").GetComponent<Text>().text = text;
			transform.gameObject.SetActive(true);
		}
	}

	void DealWithData()
	{

		foreach (Transform item in itemList)
        {
			if (item.GetComponent<OptionData>().ID != -99)
            {
				Destroy(item.gameObject);
            }
        }
	}

	public void ViewItem(GameObject obj)
	{

	}

	void Start()
	{
        // itemList is set in Start, so OpenWindow before Start would fail.
        itemList = thisUI.Find("window/img_back/grid");
	}

	void Update()
	{
	
	}
}
