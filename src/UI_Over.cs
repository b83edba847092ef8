/*
 * Shows the end-of-game window and its share and home actions. Start finds the window and sets up
 * the share button: when sharing is possible it shows the button and moves the home button lower.
 * OpenWindow pauses world time and fills in the player's icon, name, the day reached, a medal
 * string, cures and all confirmed cases. Share hides the news and pic1 before taking a screenshot,
 * and Home restores pic1 and hides the world and the dialogue window.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UI_Over : MonoBehaviour
{

    private Transform ui_over;
    private Transform LoseNews;

    // Use this for initialization
    void Start()
    {
        ui_over = GameLogic.GameUI.Find("ui_over");
        LoseNews = GameLogic.GameUI.Find("mainUI/LoseNews");

        InitShare();
    }

    #region 分享相关

    void InitShare()
    {
        if (GameShare.CanShare())
        {
            ui_over.Find("btns/uibtn_share").gameObject.SetActive(true);
            ui_over.Find("btns/uibtn_home").localPosition = new Vector3(0, -590, 0);
        }
        else
        {
            ui_over.Find("btns/uibtn_share").gameObject.SetActive(false);
            ui_over.Find("btns/uibtn_home").localPosition = new Vector3(0, -469, 0);
        }
    }

    public void Share()
    {
        LoseNews.gameObject.SetActive(false);

        GameLogic.WorldTimePause();
        ui_over.Find("pic1").gameObject.SetActive(false);

        GameShare.ScreenShotCoroutine();
    }

    #endregion

    public void OpenWindow()
    {
        LoadData();
        GameLogic.WorldTimePause();

        GameLogic.ShowBtns();

        ui_over.gameObject.SetActive(true);
        thisUI.gameObject.SetActive(true);

        ui_over.Find("act/again/pic/icon").GetComponent<Image>().sprite = GameLogic.Icons[GameData.Player.Icon];
        ui_over.Find("act/again/score2/num2").GetComponent<Text>().text = GameData.World.Time[0].ToString();
        string medal = "";
        // Icons 0 and 1 get their own entries in holdMedal; every higher icon shares entry 2. For
        // example, icon 5 shows holdMedal[2].
        if(GameData.Player.Icon <= 1)
        {
            medal = GameConfig.holdMedal[GameData.Player.Icon];
        }
        else
        {
            medal = GameConfig.holdMedal[2];
        }
      
        ui_over.Find("act/again/info/info1/num1").GetComponent<Text>().text = medal;
        ui_over.Find("act/again/info/info2/num2").GetComponent<Text>().text = GameData.Player.ZhiyuNum.ToString();
        ui_over.Find("act/again/info/info3/num2").GetComponent<Text>().text = GameData.Player.QuezhenAllNum.ToString();

        ui_over.Find("act/again/mingcheng/name").GetComponent<Text>().text = GameData.Player.Name;
        //角色数量
        int sum = 0;
        ui_over.Find("act/again/info/info4/num4").GetComponent<Text>().text = sum.ToString();
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();

        ui_over.gameObject.SetActive(false);
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    public void Home()
    {
        GameLogic.ShowBtns();

        ui_over.gameObject.SetActive(false);
        GameLogic.WorldTimePause();
        GameLogic.World.gameObject.SetActive(false);

        ui_over.Find("pic1").gameObject.SetActive(true);
        GameLogic.GameUI.Find("mainUI/dialogueWindow").gameObject.SetActive(false);
    }
}
