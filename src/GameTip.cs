/*
 * Static helpers that send messages and tips to the SystemMsg and SystemTip components on the
 * scene object named "Game". They also color cost and money labels against the player's Money or
 * Gem, play a currency-gain animation and shorten large numbers for display. Most helpers look
 * that object up by name on every call. The animation helpers instead use the static Game
 * transform, which only Start fills, so a GameTip must have started before they run.
 */
using System;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameTip : MonoBehaviour
{
	public static Transform Game;

	public static void SystemMsg(string msg)
	{
		// The second argument to Msg is false here, while SystemMsg_Big passes true.
		GameObject.Find("Game").GetComponent<SystemMsg>().Msg(msg, false);
	}

	public static void SystemMsg_Big(string msg)
	{
		GameObject.Find("Game").GetComponent<SystemMsg>().Msg(msg,true);
	}

	public static void SystemMsg_Special(string msg)
	{
        GameObject.Find("Game").GetComponent<SystemMsg>().Msg_Skill(msg);
    }

    public static void SystemMsg_Special2(string msg)
    {
        GameObject.Find("Game").GetComponent<SystemMsg>().Msg_Tip(msg);
    }

    public static void SystemMsg_Special_Record(string msg)
    {
        GameObject.Find("Game").GetComponent<SystemMsg>().Msg_Skill(msg);
    }

    public static void SystemMsg_Battle(string msg)
    {
        GameObject.Find("Game").GetComponent<SystemMsg>().Msg_Battle(msg);
    }

    public static void SystemTip(string tip)
    {
        // SystemTip passes true as the second argument to ShowTip, and SystemTip_Normal passes
        // false.
        GameObject.Find("Game").GetComponent<SystemTip>().ShowTip(tip,true);
    }

    public static void SystemTip_Normal(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().ShowTip(tip, false);
    }

    public static void SystemTip_Sound(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().ShowTip_Sound(tip, true);
    }

	public static void SystemTip_GetWuzi(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_GetWuzi(tip);
    }

    public static void SystemTip_GetBackItem(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_GetBackItem(tip);
    }

	public static void SystemTip_ChangePosition(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_ChangePosition(tip);
  
    }

	public static void SystemTip_Destroy(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_Destroy(tip);
  
    }

    public static void SystemTip_OpenWindow(string tip,int type)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_OpenWindow(tip, type);

    }

    public static void ColorCost(int cost1,long cost2, int totalType, GameObject costobj)
    {
        // The cost starts as affordable, so any totalType other than 0 or 1 leaves it that way and
        // gets the normal color.
        bool enough = true;
        if (totalType == 0)
        {
            //检查点券钱
            if (cost1 > -1)
            {
                // When cost1 is below 0, the long cost2 is checked instead; for example, cost1 -1
                // and cost2 5000 against 4000 Money gives the not-enough color.
                if (cost1 > GameData.Player.Money)
                    enough = false;
            }
            else if (cost2 > GameData.Player.Money)
                enough = false;
        }
        else if (totalType == 1)
        {
            //检查点券钱
            if (cost1 > -1)
            {
                if (cost1 > GameData.Player.Gem)
                    enough = false;
            }
            else if (cost2 > GameData.Player.Gem)
                enough = false;
        }
        if (enough)
        {
            costobj.GetComponent<Text>().color = GameDefine.Text_CostNormal;
        }
        else
        {
            costobj.GetComponent<Text>().color = GameDefine.Text_CostNotEnough;
        }
    }

    public static void ColorMoney(GameObject moneyobj)
    {
        // The label must already hold a plain integer, or long.Parse throws.
        long num = long.Parse(moneyobj.GetComponent<Text>().text);
        // Only this top tier rewrites the text: 12345678901 divided by 1e9 prints as "12.35 B".
        // The lower tiers keep the digits and change only the color, with the index falling from 3
        // to 0 as the amount shrinks.
        if(num >= 10000000000)
        {
            moneyobj.GetComponent<Text>().color = GameDefine.Text_Money[4];
            moneyobj.GetComponent<Text>().text = (num / 1000000000f).ToString("f2")+" B";
        }
        else if (num >= 1000000000)
        {
            moneyobj.GetComponent<Text>().color = GameDefine.Text_Money[3];
        }
        else if (num >= 100000000)
        {
            moneyobj.GetComponent<Text>().color = GameDefine.Text_Money[2];
        }
        else if (num >= 10000000)
        {
            moneyobj.GetComponent<Text>().color = GameDefine.Text_Money[1];
        }
        else 
        {
            moneyobj.GetComponent<Text>().color = GameDefine.Text_Money[0];
        }

    }

    public static void PlayUIAni(int anitype, int num, bool big)
    {
        // Zero or negative amounts play nothing; the call goes through the Game transform cached
        // in Start.
        if (num <= 0) return;
        Game.GetComponent<UI_Ani>().PlayGetMoney(anitype, num,big);
    }

    public static void PlayUIAni_L(int anitype, long num, bool big)
    {
        if (num <= 0) return;
        Game.GetComponent<UI_Ani>().PlayGetMoney_L(anitype, num, big);
    }

    public static string GetPopularMoneyNumber(string num)
    {
        long number = long.Parse(num);
        string show = number.ToString();
        // With language 2 the splits are at one million and one billion, dividing by 1e6 and 1e9;
        // any other value uses thresholds of 100000 and 100000000, dividing by 10000 and
        // 100000000.
        int language = PlayerPrefs.GetInt("Language");//0国服 1台服 2外服
        if (language == 2)
        {
            if (number >= 1000000000)
            {
                show = (number / 1000000000f).ToString("f2");
                string[] temp = show.Split('.');
                // A ".00" fraction is dropped, so 2000000000 gives "2.00", then "2" plus string
                // 26.
                if (temp[1] == "00")
                    show = temp[0];
                show += LanguageBase.GetString(26);
            }
            else if (number >= 1000000)
            {
                show = (number / 1000000f).ToString("f2");
                string[] temp = show.Split('.');
                if (temp[1] == "00")
                    show = temp[0];
                show += LanguageBase.GetString(25);
            }
        }
        else
        {
            if (number >= 100000000)
            {
                show = (number / 100000000f).ToString("f2");
                string[] temp = show.Split('.');
                if (temp[1] == "00")
                    show = temp[0];
                show += LanguageBase.GetString(26);
            }
            else if (number >= 100000)
            {
                // The threshold is 100000 but the divisor is 10000, so 250000 shows as "25" plus
                // string 25, and anything below 100000 keeps its raw digits.
                show = (number / 10000f).ToString("f2");
                string[] temp = show.Split('.');
                if (temp[1] == "00")
                    show = temp[0];
                show += LanguageBase.GetString(25);
            }
        }
        return show;
    }

    void Start()
    {

        // Caches the transform that PlayUIAni and PlayUIAni_L use.
        Game = GameObject.Find("Game").transform;

    }

    void Update()
    {

    }
}
