/*
 * Fills the game-over text with the day count from GameData.World.Time[0] and the player's
 * QuezhenAllNum, ZhiyuNum and SiwangNum counts.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UI_Over : MonoBehaviour
{
	public Transform thisUI;

	void LoadData()
	{
		thisUI.Find("tip1").GetComponent<Text>().text = string.Format("疫情终于结束，共持续了{0}天", GameData.World.Time[0]);
		thisUI.Find("tip2").GetComponent<Text>().text = string.Format("确诊{0}人 治愈{1}人 重症{2}人", GameData.Player.QuezhenAllNum, GameData.Player.ZhiyuNum, GameData.Player.SiwangNum);
	}

	void DealWithData()
	{
	
	}

	void Update()
	{
	
	}
}
