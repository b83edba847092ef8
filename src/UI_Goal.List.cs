using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Goal list. Goals already claimed are placed after the rest so the open goals show first.
/// </summary>
public partial class UI_Goal : MonoBehaviour
{
	public Transform thisUI;
	public Transform Game;
	Transform ui_list;
	float timekeeping;

	void LoadData()
	{
		List<int> list = new List<int>();
		// Player.Goal must have at least as many entries as the configured goals.
		for (int i = 0; i < GameConfig.Goal.Info.Length; i++)
		{
			if (GameData.Player.Goal[i] == (int)Goal_State.yilingqu)
			{
				list.Add(i);
				continue;
			}
			// The template row "child" stays in the list. It is expected to keep the ID -99, which
			// the cleanup keeps and the refresh skips because it only handles IDs above -1.
			Transform transform = Instantiate(ui_list.Find("child"));
			transform.SetParent(ui_list, false);
			transform.GetComponent<OptionData>().ID = i;
			transform.Find("info").GetComponent<Text>().text = GameConfig.Goal.Info[i];
			transform.Find("reward/num").GetComponent<Text>().text = GameConfig.Goal.Reward[i].ToString();
			transform.gameObject.SetActive(true);
		}
		for (int j = 0; j < list.Count; j++)
		{
			int index = list[j];
			Transform transform2 = Instantiate(ui_list.Find("child"));
			transform2.SetParent(ui_list, false);
			transform2.GetComponent<OptionData>().ID = index;
			transform2.Find("info").GetComponent<Text>().text = GameConfig.Goal.Info[index];
			transform2.Find("reward/num").GetComponent<Text>().text = GameConfig.Goal.Reward[index].ToString();
			transform2.gameObject.SetActive(true);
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
			int iD = item.GetComponent<OptionData>().ID;
			if (iD > -1)
			{
				item.Find("state").GetComponent<Text>().text = GetState(iD);
				bool active = false;
				// The claim button shows only while the goal is in the claimable state.
				if (GameData.Player.Goal[iD] == (int)Goal_State.keyi)
				{
					active = true;
				}
				item.Find("btn_get").gameObject.SetActive(active);
			}
		}
	}

	string GetState(int goal)
	{
		string result = "";
		int num = GameConfig.Goal.Type[goal];
		if (GameData.Player.Goal[goal] == (int)Goal_State.keyi)
		{
			result = "可领取";
		}
		else if (GameData.Player.Goal[goal] == (int)Goal_State.yilingqu)
		{
			result = "已领取";
		}
		else if (num == (int)Goal_Type.zhiyu)
		{
			result = string.Format("{0}/{1}", GameData.Player.ZhiyuNum, GameConfig.Goal.Param[goal]);
		}
		else if (num == (int)Goal_Type.zhiyuTexiao)
		{
			result = string.Format("{0}/{1}", GameData.Player.ZhiyuNum_Texiao, GameConfig.Goal.Param[goal]);
		}
		else if (num == (int)Goal_Type.yaoqingTpye6)
		{
			result = "0/1";
		}
		else if (num == (int)Goal_Type.summonPetType3)
		{
			result = "0/1";
		}
		return result;
	}

	/// <summary>
	/// Re-checks the state before paying, so a second click cannot pay the gem reward twice.
	/// </summary>
	public void GetReward(GameObject obj)
	{
		int iD = obj.GetComponent<OptionData>().ID;
		if (GameData.Player.Goal[iD] == (int)Goal_State.keyi)
		{
			GameData.Player.Goal[iD] = (int)Goal_State.yilingqu;
			GameData.SetGem(GameConfig.Goal.Reward[iD]);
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
