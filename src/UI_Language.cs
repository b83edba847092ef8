/*
 * Lists the two language names as rows, stores the chosen row's index under the Language
 * PlayerPrefs key, then closes the window and clears the rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Language : MonoBehaviour
{
	public Transform thisUI;
	/// <summary>
	/// The names are fetched once, when the component is created, so they stay in whatever language
	/// was current at that moment.
	/// </summary>
	string[] LanguageNames = { LanguageBase.GetString(4),LanguageBase.GetString(5) };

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
		for (int i = 0; i < LanguageNames.Length; i++)
		{
			Transform row = Instantiate(grid.Find("child"));
			row.SetParent(grid, false);
			row.GetComponent<OptionData>().ID = i;
			row.gameObject.SetActive(true);
			row.Find("name").GetComponent<Text>().text = LanguageNames[i];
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

	public void ChooseLanguage(GameObject obj)
	{
		PlayerPrefs.SetInt("Language", obj.GetComponent<OptionData>().ID);
		CloseWindow();
	}

	void Start()
	{
	
	}

	void Update()
	{
	
	}
}
