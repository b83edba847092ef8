/*
 * Shows the goal window. OpenWindow pauses world time, fills each slot under show with its
 * GameConfig.Goal icon and text, and marks the slot not done, claimable with a get button, or
 * claimed. Get pays a claimable goal's gem reward, marks it claimed and re-runs
 * GameLogic.CheckGoal to update the button's tip dot. CloseWindow resumes time and puts the first
 * three slots' text colour and positions back to the values stored in strOldPos and infoOldPos.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class UI_Goal : MonoBehaviour
{

    private Transform goal;

    Vector3 strOldPos = new Vector3(100, 0, 0);
    Vector3 infoOldPos = new Vector3(0, 67, 0);

    // Use this for initialization
    void Start()
    {
        // Depends on GameLogic.GameUI already having been assigned by GameLogic.Start.
        goal = GameLogic.GameUI.Find("ui_goal");
        ui_list = thisUI.Find("window/img_back/list/scroll/grid");
    }

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();

        LoadData();
        goal.gameObject.SetActive(true);
        thisUI.gameObject.SetActive(true);

        // Slot i shows goal i, so the number of slots decides how many goals are listed.
        for (int i = 0; i < goal.Find("show").childCount; i++)
        {
            goal.Find("show/" + i + "/bg/icon").GetComponent<Image>().sprite = GameLogic.Icons[GameConfig.Goal.Icon[i]];

            goal.Find("show/" + i + "/bg/info").GetComponent<Text>().text = GameConfig.Goal.Info[i];

            if(GameData.Player.Goal [i] == 0)
            {
                goal.Find("show/" + i + "/bg/str").GetComponent<Text>().text = "未完成";

                goal.Find("show/" + i + "/get").gameObject.SetActive(false);
            }
            else if(GameData.Player.Goal[i] == (int)Goal_State.keyi)
            {
                goal.Find("show/" + i + "/bg/str").GetComponent<Text>().text = "已完成";

                goal.Find("show/" + i + "/get").gameObject.SetActive(true);
            }
            else if(GameData.Player.Goal[i] == (int)Goal_State.yilingqu)
            {
                goal.Find("show/" + i + "/bg/str").GetComponent<Text>().text = "已领取";

                goal.Find("show/" + i + "/get").gameObject.SetActive(false);
            }
        }

        GuideTip.CloseGuideTip(3);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();

        for (int i = 0; i < 3; i++)
        {
            goal.Find("show/"+ i+ "/bg/str").GetComponent<Text>().color = new Color(1, 0.8f, 0.5f);

            goal.Find("show/"+i+"/bg/str").GetComponent<RectTransform>().localPosition = strOldPos;
            goal.Find("show/"+i+"/bg/info").GetComponent<RectTransform>().localPosition = infoOldPos;
        }

        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    public void Get(GameObject obj)
    {
        int index = obj.GetComponent<OptionData>().ID;
        // Only a claimable goal pays out, so a repeated click after claiming does nothing.
        if(GameData.Player.Goal[index] != (int)Goal_State.keyi)
        {
            return;
        }
        GameData.SetGem(GameConfig.Goal.Reward[index]);
        GameData.Player.Goal[index] = (int)Goal_State.yilingqu;
        goal.Find("show/" + index + "/bg/str").GetComponent<Text>().text = "已领取";
        obj.SetActive(false);

        GameLogic.CheckGoal();
    }

    //检查黄色球数量提示
    void CheckBtnGoal()
    {
        bool have = true;

        for (int i = 0; i < GameData.Player.Goal.Count; i++)
        {
            if(GameData.Player.Goal[i] == (int)Goal_State.keyi)
            {
                have = false;
                break;
            }
        }

        GameLogic.GameUI.Find("mainUI/btn_goal/tip").gameObject.SetActive(have);
    }
}
