/*
 * Upgrade window for five skills, indexed 0 to 4. Opening it clones a template row under the list
 * grid once per skill, tags each clone with its index through OptionData, and sets its icons.
 * RefreshUI then fills in the level, current effect, next-level gain and cost from the
 * GameData.Player levels and the GameConfig tables, and it repeats every GameDefine.perWorldTime
 * seconds while the window is visible. UpgradeSkill checks the level cap and the balance, deducts
 * money or gems, and raises the level. Closing destroys the clones. Start must run before opening,
 * because it resolves the grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Upgrade : MonoBehaviour {
	
	public Transform thisUI;	//本窗体
	public Transform Game;
	/// <summary>
	/// Grid that holds the row template named "child" and its clones; it is null until Start
	/// assigns it.
	/// </summary>
	private Transform ui_list;	//列表
	
	
	//打开窗口
	public void OpenWindow () {
		LoadData ();	//读取数据
		thisUI.gameObject.SetActive(true);
		GuideTip.CloseGuideTip (2);	//引导第二阶段结束
	}
	
	//关闭窗口
	public void CloseWindow () {
		thisUI.gameObject.SetActive(false);
		DealWithData ();	//处理数据
	}
	
	//读取各种数据
	void LoadData () {
		Transform obj;
		for (int i = 0; i < 5; i++) {
			// Instantiate names each copy "child(Clone)", so Find("child") keeps returning the
			// template rather than an earlier clone.
			obj = Instantiate (ui_list.Find ("child"));
			// Passing false keeps the template's local layout instead of its world position.
			obj.SetParent (ui_list, false);
			// The skill index stored here is what RefreshUI and UpgradeSkill read back.
			obj.GetComponent<OptionData> ().ID = i;
			obj.Find ("icon").GetComponent<Image> ().sprite = GameLogic.Icons [GameDefine.SkillIcons [i]];
			obj.Find ("info").GetComponent<Text> ().text = "";
			obj.Find ("effect").GetComponent<Text> ().text = "";
			// The currency icon goes through two tables: SkillCostIcons picks a currency for skill
			// i, and MoneyIcons turns that into the key for Icons.
			obj.Find ("btn_up/cost/img").GetComponent<Image> ().sprite = GameLogic.Icons [GameDefine.MoneyIcons [GameDefine.SkillCostIcons [i]]];
			// A clone copies the template's active state, so each one is switched on here.
			obj.gameObject.SetActive (true);
		}
		
		// Fills the info and effect texts that were left blank above.
		RefreshUI ();
	}

	//处理数据
	void DealWithData () {
		foreach (Transform trans in ui_list) {
			// Rows tagged -99 are kept; every other row under the grid is destroyed.
			if (trans.GetComponent<OptionData> ().ID != -99) {
				Destroy (trans.gameObject);
			}
		}
	}
	
	/// <summary>
	/// 刷新UI
	/// </summary>
	public void RefreshUI () {
		int ID;
		foreach (Transform obj in ui_list) {
			ID = obj.GetComponent<OptionData> ().ID;
			// Rows with a negative ID, such as one tagged -99, are left untouched.
			if (ID > -1) {
				obj.Find ("info").GetComponent<Text> ().text = GetSkillInfo (ID);
				// Levels are stored from 0, so a stored level of 0 shows as Lv.1.
				obj.Find ("lv").GetComponent<Text> ().text = "Lv." + (GetSkillLevel (ID) + 1);
				obj.Find ("effect").GetComponent<Text> ().text = "下一级：" + GetSkillNextInfo (ID);
				bool canUpgrade = false;
				// At max level the button and the next-level text are hidden, and the cost text
				// keeps its last value.
				if (!IsSkillMax (ID)) {
					canUpgrade = true;
					obj.Find ("btn_up/cost/num").GetComponent<Text>().text = GetCost(ID).ToString();
				}
				obj.Find ("btn_up").gameObject.SetActive (canUpgrade);
				obj.Find ("effect").gameObject.SetActive (canUpgrade);
			}
		}
	}
	/// <summary>
	/// 根据编号获取技能等级
	/// </summary>
	public static int GetSkillLevel (int Index) {
		// An index outside 0 to 4 gives level 0.
		int level = 0;
		if (Index == 0) level = GameData.Player.JianchaLevel;
		else if (Index == 1) level = GameData.Player.ZhiliaoLevel;
		else if (Index == 2) level = GameData.Player.TexiaoLevel;
        else if (Index == 3) level = GameData.Player.Click1Level;
        else if (Index == 4) level = GameData.Player.Click2Level;

        return level;
	}
	/// <summary>
	/// 判断技能是否满级
	/// </summary>
	public static bool IsSkillMax (int Index) {
		// Starts as true, so an index outside 0 to 4 counts as maxed. A skill is maxed when its
		// level reaches the last index of its table; with 5 entries that is level 4.
		bool isMax = true;
		if (Index == 0) {
            if (GameData.Player.JianchaLevel < GameConfig.Yiyuan.Jiancha.Length - 1) isMax = false;
        }
		else if (Index == 1) {
            if (GameData.Player.ZhiliaoLevel < GameConfig.Yiyuan.Zhiliao.Length - 1) isMax = false;
        }
		else if (Index == 2) {
            if (GameData.Player.TexiaoLevel < GameConfig.Yiyuan.Texiao.Length - 1) isMax = false;
        }
        else if (Index == 3) {
            if (GameData.Player.Click1Level < GameConfig.Click1.Money.Length - 1) isMax = false;
        }
        else if (Index == 4) {
            if (GameData.Player.Click2Level < GameConfig.Click2.Money.Length - 1) isMax = false;
        }

		return isMax;
	}
	/// <summary>
	/// 技能基本效果
	/// </summary>
	public static string GetSkillInfo (int Index) {
		string str = "";
		if (Index == 0) {
			// Index 0 divides JianchaMaxProgress by the current table entry and shows one decimal;
			// for example, 100 / 8 gives "12.5".
			str = string.Format (GameDefine.SkillInfos[Index], ((float)GameDefine.JianchaMaxProgress / GameConfig.Yiyuan.Jiancha [GameData.Player.JianchaLevel]).ToString("f1"));
		}
		else if (Index == 1) {
			// The result is rounded up; for example, 100 / 30 = 3.33 gives 4.
			str = string.Format (GameDefine.SkillInfos[Index], Mathf.CeilToInt ((float)GameDefine.ZhiliaoMaxProgress / GameConfig.Yiyuan.Zhiliao [GameData.Player.ZhiliaoLevel]));
		}
		else if (Index == 2) {
			str = string.Format (GameDefine.SkillInfos[Index], Mathf.CeilToInt ((float)GameDefine.TexiaoMaxProgress / GameConfig.Yiyuan.Texiao [GameData.Player.TexiaoLevel]));
		}
        else if (Index == 3)
        {
            // The second argument is AutoClickGetMoneyLevel shown 1-based, in the same way as the
            // Lv. label.
            str = string.Format(GameDefine.SkillInfos[Index], Mathf.RoundToInt(GameConfig.Click1.Money[GameData.Player.Click1Level] * GameDefine.ClickGetMoney_cooldown), GameDefine.AutoClickGetMoneyLevel + 1);
		}
		else if (Index == 4) {
			str = string.Format (GameDefine.SkillInfos[Index], GameConfig.Click2.Wuzi[GameData.Player.Click2Level], GameDefine.AutoClick2GetMoneyLevel + 1);
		}
		return str;
	}
	/// <summary>
	/// 技能升级效果
	/// </summary>
	public static string GetSkillNextInfo (int Index) {
		string str = "";
		// Each branch reads the entry at level + 1, which exists only below the cap; at the cap
		// the method returns an empty string.
		if (!IsSkillMax (Index)) {
			if (Index == 0) {
				// The current value minus the next value; for example, 100/8 − 100/10 = 12.5 − 10
				// gives "2.5".
				str = string.Format (GameDefine.SkillNextInfos[Index], ((float)GameDefine.JianchaMaxProgress / GameConfig.Yiyuan.Jiancha [GameData.Player.JianchaLevel] - (float)GameDefine.JianchaMaxProgress / GameConfig.Yiyuan.Jiancha [GameData.Player.JianchaLevel + 1]).ToString("f1"));		
			}
			else if (Index == 1) {
				// Each side is rounded up before subtracting; for example, ceil(3.33) − ceil(2.5)
				// = 4 − 3 gives 1.
				str = string.Format (GameDefine.SkillNextInfos[Index], Mathf.CeilToInt ((float)GameDefine.ZhiliaoMaxProgress / GameConfig.Yiyuan.Zhiliao [GameData.Player.ZhiliaoLevel]) - Mathf.CeilToInt ((float)GameDefine.ZhiliaoMaxProgress / GameConfig.Yiyuan.Zhiliao [GameData.Player.ZhiliaoLevel + 1]));		
			}
			else if (Index == 2) {
				str = string.Format (GameDefine.SkillNextInfos[Index], Mathf.CeilToInt ((float)GameDefine.TexiaoMaxProgress / GameConfig.Yiyuan.Texiao [GameData.Player.TexiaoLevel]) - Mathf.CeilToInt ((float)GameDefine.TexiaoMaxProgress / GameConfig.Yiyuan.Texiao [GameData.Player.TexiaoLevel + 1]));
			}
            else if (Index == 3)
            {
                // For the click skills the gain is the next value minus the current one.
                str = string.Format(GameDefine.SkillNextInfos[Index], Mathf.RoundToInt(GameConfig.Click1.Money[GameData.Player.Click1Level + 1] * GameDefine.ClickGetMoney_cooldown) - Mathf.RoundToInt(GameConfig.Click1.Money[GameData.Player.Click1Level] * GameDefine.ClickGetMoney_cooldown));
			}
			else if (Index == 4) {
				str = string.Format (GameDefine.SkillNextInfos[Index], GameConfig.Click2.Wuzi [GameData.Player.Click2Level + 1] - GameConfig.Click2.Wuzi [GameData.Player.Click2Level]);
			}
		}
		return str;
	}
	/// <summary>
	/// 技能升级花费
	/// </summary>
	public static int GetCost (int Index) {
		// This is the price of leaving the current level; RefreshUI calls it only below the cap.
		// Any other index gives 0.
		int cost = 0;
		if (Index == 0) {
			cost = GameConfig.Yiyuan.JianchaCost [GameData.Player.JianchaLevel];
		}
		else if (Index == 1) {
			cost = GameConfig.Yiyuan.ZhiliaoCost [GameData.Player.ZhiliaoLevel];		
		}
		else if (Index == 2) {
			cost = GameConfig.Yiyuan.TexiaoCost [GameData.Player.TexiaoLevel];		
		}
        else if (Index == 3)
        {
            cost = GameConfig.Click1.Cost[GameData.Player.Click1Level];
        }
        else if (Index == 4)
        {
            cost = GameConfig.Click2.Cost[GameData.Player.Click2Level];
        }
        return cost;
	}
	/// <summary>
	/// 升级技能
	/// </summary>
	public void UpgradeSkill (GameObject obj) {
		// The index comes from the OptionData on the row object that is passed in.
		int i = obj.GetComponent<OptionData> ().ID;
		if (IsSkillMax (i)) {
			return;
		}
		int cost = 0;
		// Skills 0, 1 and 4 spend Money, while 2 and 3 spend Gem. If the balance is short, a
		// branch shows a message and returns with nothing changed; otherwise it deducts the cost
		// by passing a negative amount and then adds one level.
		if (i == 0) {
			cost = GameConfig.Yiyuan.JianchaCost [GameData.Player.JianchaLevel];
			if (GameData.Player.Money < cost) {
				GameTip.SystemMsg ("资金不足");
				return;
			}
			GameData.SetMoney (-cost);
			GameData.Player.JianchaLevel += 1;
		}
		else if (i == 1) {
			cost = GameConfig.Yiyuan.ZhiliaoCost [GameData.Player.ZhiliaoLevel];
			if (GameData.Player.Money < cost) {
				GameTip.SystemMsg ("资金不足");
				return;
			}
			GameData.SetMoney (-cost);
			GameData.Player.ZhiliaoLevel += 1;
		}
		else if (i == 2) {
			cost = GameConfig.Yiyuan.TexiaoCost [GameData.Player.TexiaoLevel];
			if (GameData.Player.Gem < cost) {
				GameTip.SystemMsg ("爱心不足");
				return;
			}
			GameData.SetGem (-cost);
			GameData.Player.TexiaoLevel += 1;
		}
        else if (i == 3)
        {
            cost = GameConfig.Click1.Cost[GameData.Player.Click1Level];
			if (GameData.Player.Gem < cost) {
				GameTip.SystemMsg ("爱心不足");
				return;
			}
			GameData.SetGem (-cost);
            GameData.Player.Click1Level += 1;
        }
        else if (i == 4)
        {
            cost = GameConfig.Click2.Cost[GameData.Player.Click2Level];
			if (GameData.Player.Money < cost) {
				GameTip.SystemMsg ("资金不足");
				return;
			}
			GameData.SetMoney (-cost);
            GameData.Player.Click2Level += 1;
        }



        // This line is reached only after a branch has paid, because an index outside 0 to 4 has
        // already returned through IsSkillMax.
        GameTip.SystemMsg ("升级成功");
		RefreshUI ();
	}


    

	void Start () {
		// Resolved once here, since LoadData, DealWithData and RefreshUI all walk this grid.
		ui_list = thisUI.Find ("window/img_back/list/scroll/grid");	//有动态元素
	}


    float timekeeping = 0;
    void Update () {
		
		// The timer advances only while the window is open, so after reopening it resumes from its
		// leftover value.
		if (!thisUI.gameObject.activeSelf) return;
		
		timekeeping += Time.deltaTime;
		if (timekeeping >= GameDefine.perWorldTime) {
			// Resetting to 0 rather than subtracting the period drops any overshoot from the last
			// frame.
			timekeeping = 0;
			RefreshUI ();	//刷新UI
		}
		
	}
	
	
}
