/*
 * Shows the review reward window and chooses between the review button and the claim button from
 * the Settings review flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Review : MonoBehaviour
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

	public void LoadData()
	{
		// There are three outcomes. Not reviewed shows the review button. Reviewed but unclaimed
		// swaps in the claim button. Reviewed and claimed keeps the review button and hides the
		// award amount.
		thisUI.Find("window/award/num").GetComponent<Text>().text = GameDefine.reviewAwardMoney.ToString();
		thisUI.Find("window/btn_review").gameObject.SetActive(true);
		thisUI.Find("window/btn_getaward").gameObject.SetActive(false);
		if (Settings.IsPlayerReview())
		{
			if (!Settings.IsPlayerGetReviewAward())
			{
				thisUI.Find("window/btn_review").gameObject.SetActive(false);
				thisUI.Find("window/btn_getaward").gameObject.SetActive(true);
			}
			else
			{
				thisUI.Find("window/award").gameObject.SetActive(false);
			}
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
