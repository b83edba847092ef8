/*
 * Lists the goals from GameConfig.Goal in the ui_list container, each row keeping its goal index
 * in OptionData.ID. Goals not yet in state yilingqu come first and yilingqu goals are moved to the
 * end. RefreshUI updates each row's state text and get button, and runs once per
 * GameDefine.perWorldTime while the window is visible. GetReward moves a goal from keyi to
 * yilingqu and grants its reward as gems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UI_Goal : MonoBehaviour
{
	public Transform thisUI;
	public Transform Game;
	Transform ui_list;
	float timekeeping;

	void LoadData()
	{
		List<int> claimed = new List<int>();
		// GameData.Player.Goal is indexed in step with GameConfig.Goal.Info and must be at least
		// as long.
		for (int i = 0; i < GameConfig.Goal.Info.Length; i++)
		{
			if (GameData.Player.Goal[i] == (int)Goal_State.yilingqu)
			{
				claimed.Add(i);
				continue;
			}
			// Rows are cloned from the list's own child template. DealWithData later removes every
			// row whose ID is not -99, so the template must keep that ID.
			Transform row = Instantiate(ui_list.Find("child"));
			row.SetParent(ui_list, false);
			row.GetComponent<OptionData>().ID = i;
			row.Find("info").GetComponent<Text>().text = GameConfig.Goal.Info[i];
			row.Find("reward/num").GetComponent<Text>().text = GameConfig.Goal.Reward[i].ToString();
			row.gameObject.SetActive(true);
		}
		for (int j = 0; j < claimed.Count; j++)
		{
			int index = claimed[j];
			Transform row = Instantiate(ui_list.Find("child"));
			row.SetParent(ui_list, false);
			row.GetComponent<OptionData>().ID = index;
			row.Find("info").GetComponent<Text>().text = GameConfig.Goal.Info[index];
			row.Find("reward/num").GetComponent<Text>().text = GameConfig.Goal.Reward[index].ToString();
			row.gameObject.SetActive(true);
		}
		RefreshUI();
	}

	void DealWithData()
	{
		foreach (Transform item in ui_list)
		{
			if (item.GetComponent<OptionData>().ID != -99)
			{
				Destroy(item.gameObject);
			}
		}
	}

	public void RefreshUI()
	{
		foreach (Transform item in ui_list)
		{
			int id = item.GetComponent<OptionData>().ID;
			// This check skips the template row (ID -99) and any other negative ID.
			if (id > -1)
			{
				item.Find("state").GetComponent<Text>().text = GetState(id);
				item.Find("btn_get").gameObject.SetActive(GameData.Player.Goal[id] == (int)Goal_State.keyi);
			}
		}
	}

	string GetState(int goal)
	{
		string result = "";
		int type = GameConfig.Goal.Type[goal];
		// Claim state takes priority over progress, so a keyi zhiyu goal shows the claimable text
		// instead of a count such as 3/10.
		if (GameData.Player.Goal[goal] == (int)Goal_State.keyi)
		{
			result = "可领取";
		}
		else if (GameData.Player.Goal[goal] == (int)Goal_State.yilingqu)
		{
			result = "已领取";
		}
		else if (type == (int)Goal_Type.zhiyu)
		{
			result = string.Format("{0}/{1}", GameData.Player.ZhiyuNum, GameConfig.Goal.Param[goal]);
		}
		else if (type == (int)Goal_Type.zhiyuTexiao)
		{
			result = string.Format("{0}/{1}", GameData.Player.ZhiyuNum_Texiao, GameConfig.Goal.Param[goal]);
		}
		else if (type == (int)Goal_Type.yaoqingTpye6)
		{
			result = "0/1";
		}
		else if (type == (int)Goal_Type.summonPetType3)
		{
			result = "0/1";
		}
		return result;
	}

	public void GetReward(GameObject obj)
	{
		int id = obj.GetComponent<OptionData>().ID;
		// The state check means repeated presses on the same row grant the reward only once.
		if (GameData.Player.Goal[id] == (int)Goal_State.keyi)
		{
			GameData.Player.Goal[id] = (int)Goal_State.yilingqu;
			GameData.SetGem(GameConfig.Goal.Reward[id]);
			RefreshUI();
			GameLogic.CheckGoal();
		}
	}

	void Update()
	{
		if (!thisUI.gameObject.activeSelf)
		{
			return;
		}
		timekeeping += Time.deltaTime;
		if (timekeeping >= GameDefine.perWorldTime)
		{
			timekeeping = 0f;
			RefreshUI();
		}
	}
}
