/*
 * Shows a reward list built from (id, count) pairs, merging duplicate ids and muting the window
 * sound unless SoundOn is "yes". OpenWindow clears old rows before building new ones. itemList is
 * set only in Start, so rows can be built only after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Reward : MonoBehaviour
{
	public Transform thisUI;
	public Transform Game;
	Transform itemList;
	List<int[]> items = new List<int[]>();

	public void OpenWindow(List<int[]> items_)
	{
		// The caller's list is kept by reference, so later changes the caller makes to it show up
		// the next time rows are built.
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
		// Merging keeps first-seen order and sums the counts. For example, input (-1,5), (-2,1),
		// (-1,3) gives (-1,8), (-2,1). Each pair needs at least two elements.
		List<int[]> merged = new List<int[]>();
		for (int i = 0; i < items.Count; i++)
		{
			if (merged.Count == 0)
			{
				merged.Add(new int[]
				{
					items[i][0],
					items[i][1]
				});
				continue;
			}
			bool found = false;
			for (int j = 0; j < merged.Count; j++)
			{
				if (merged[j][0] == items[i][0])
				{
					merged[j][1] += items[i][1];
					found = true;
					break;
				}
			}
			if (!found)
			{
				merged.Add(new int[]
				{
					items[i][0],
					items[i][1]
				});
			}
		}
		for (int k = 0; k < merged.Count; k++)
		{
			int id = merged[k][0];
			int count = merged[k][1];
			Transform row = Instantiate(itemList.Find("child"));
			row.SetParent(itemList, false);
			row.GetComponent<OptionData>().ID = id;
			row.name = id.ToString();
			Sprite sprite;
			string itemName = "";


			// Id -1 uses icon 0; every other id, including -2, uses icon 1.
			if (id == -1)
			{

				sprite = GameLogic.Icons[0];
				itemName = "";

			} else if (id == -2)
			{
				sprite = GameLogic.Icons[1];
				itemName = "";
			}
			else
			{
				sprite = GameLogic.Icons[1];
			}

			row.Find("icon").GetComponent<Image>().sprite = sprite;
			row.Find("count").GetComponent<Text>().text = count.ToString();
			row.Find("name").GetComponent<Text>().text = itemName;
			row.gameObject.SetActive(true);
		}
	}

	void DealWithData()
	{

		foreach (Transform item in itemList)
        {
			// The template row carries ID -99 and survives; every cloned row is destroyed.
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
        itemList = thisUI.Find("window/img_back/grid");
	}

	void Update()
	{
	
	}
}
