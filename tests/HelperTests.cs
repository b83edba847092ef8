/*
 * Drives the game through the Play and Commands helpers and reads results back from the object
 * tree by path, from GameData and from PlayerPrefs. Every test but the last starts from
 * Play.NewGame, or from Play.Launch in the prefs test, because game state is kept in statics such
 * as GameData and GameLogic. Play.Run then steps simulated time so delayed effects can be checked.
 * The helpers Shown, GuideShown and Kids turn containers into arrays so assertions can compare
 * order. The last test needs no game, only the ad enum mappings and a Java object that records its
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    // The texts of the visible messages under UI_Msg.
    static string[] Shown()
    {
        // Each entry under Canvas/UI/msg holds its label in a child also named msg. Filtering on
        // activeInHierarchy leaves out labels that are hidden themselves or sit under a hidden
        // parent, and the array keeps the children's order.
        return Commands.Find("Canvas/UI/msg").Cast<Transform>().Select(t => t.Find("msg")).Where(m => m.gameObject.activeInHierarchy).Select(m => m.GetComponent<Text>().text).ToArray();
    }

    static int[] GuideShown()
    {
        // Checks guide objects 0 to 6 by path, so a test can assert that exactly one step is
        // showing, or none.
        return Enumerable.Range(0, 7).Where(i => Play.Active("Canvas/UI/guide/" + i)).ToArray();
    }

    static Transform[] Kids(string path = "Canvas/UI/ani")
    {
        // Takes a snapshot of a container's children, by default the gain animations under
        // Canvas/UI/ani. Cast works because Transform enumerates its children.
        return Commands.Find(path).Cast<Transform>().ToArray();
    }

    [Fact]
    public void MessagesShowTheirTextAndGoInTurn()
    {
        Play.NewGame();
        // Two skill messages, two tips, a battle message and SaveGame's own notice are queued.
        // Only the first of each kind shows at once. After 1.2 s the battle message is gone. After
        // 2 s more, the first skill, the first tip and the save notice give way to the waiting
        // second ones, and 3 s more empties the list.
        Play.Do("press Game SystemMsg Msg_Skill 技能一");
        Play.Do("press Game SystemMsg Msg_Skill 技能二");
        Play.Do("press Game SystemMsg Msg_Tip 提示一");
        Play.Do("press Game SystemMsg Msg_Tip 提示二");
        Play.Do("press Game SystemMsg Msg_Battle 战斗");
        Play.Do("press Game GameData SaveGame");
        Assert.Equal(new[] { "技能一", "提示一", "战斗", "游戏已保存" }, Shown());
        Play.Run(1.2f);
        Assert.Equal(new[] { "技能一", "提示一", "游戏已保存" }, Shown());
        Play.Run(2);
        Assert.Equal(new[] { "技能二", "提示二" }, Shown());
        Play.Run(3);
        Assert.Empty(Shown());
    }

    [Fact]
    public void SkillMessagesWaitAtMostThreeSecondsEachBigOnesAnimate()
    {
        Play.NewGame();
        // Three special messages queue up. By 6.1 s the first two have each had at most three
        // seconds, so only the third is left on screen.
        foreach (string msg in new[] { "一", "二", "三" })
        {
            GameTip.SystemMsg_Special(msg);
        }
        Play.Run(6.1f);
        Assert.Equal(new[] { "三" }, Shown());
        GameTip.SystemMsg_Big("大");
        GameTip.SystemMsg("小");
        // Skip(1) passes over the first entry. The big message sets the Animator bool big to true,
        // and the plain one sets it to false.
        Assert.Equal(new[] { true, false }, Kids("Canvas/UI/msg").Skip(1).Select(m => m.GetComponent<Animator>().GetBool("big")));
    }

    [Fact]
    public void EveryTipKindPausesTheClockUntilTheLastOneCloses()
    {
        Play.NewGame();
        var tips = Play.Get<SystemTip>();
        var kinds = new Action[] { () => tips.ShowTip("普通", false), () => tips.ShowTip_Sound("声音", true), () => tips.SystemTip_GetWuzi("物资"), () => tips.SystemTip_GetBackItem("取回"), () => tips.SystemTip_ChangePosition("换位"), () => tips.SystemTip_Destroy("销毁"), () => tips.SystemTip_OpenWindow("目标", 0), () => tips.SystemTip_OpenWindow("其他", 5) };
        // The clock is restarted before each tip, so each assertion proves that this kind of tip
        // stops the clock by itself and not because an earlier tip left it stopped.
        foreach (Action show in kinds)
        {
            GameLogic.WorldTimeContinue();
            show();
            Assert.False(GameLogic.TimeGo);
        }
        Assert.Equal(new[] { "普通", "声音", "物资", "取回", "换位", "销毁", "目标", "其他" }, Play.Messages());
        // Only the last two tips are window tips. Window index 0 gets a label on its view button,
        // and index 5 leaves the label empty.
        Assert.Equal(new[] { "查看目标", "" }, Kids("Canvas/UI/tip").Skip(6).Select(t => t.Find("img_back/btn_view/Text").GetComponent<Text>().text));
        // The second tip was asked to play sound, so its AudioSource is playing.
        Assert.True(Kids("Canvas/UI/tip")[1].GetComponent<AudioSource>().isPlaying);

        // With SoundOn switched off, a sound tip stays silent even when asked to play.
        Play.Do("press Game Settings SoundOn false");
        tips.ShowTip_Sound("静音", true);
        Assert.False(Kids("Canvas/UI/tip").Last().GetComponent<AudioSource>().isPlaying);

        // The tips after the first are closed one at a time, with a short run between closings.
        // The clock stays stopped while the first tip remains, and closing that one restarts it.
        foreach (Transform tip in Kids("Canvas/UI/tip").Skip(1))
        {
            tips.CloseTip(tip.gameObject);
            Play.Run(0.05f);
        }
        Assert.False(GameLogic.TimeGo);
        tips.CloseTip(Kids("Canvas/UI/tip")[0].gameObject);
        Assert.True(GameLogic.TimeGo);
    }

    [Fact]
    public void TheOpenWindowTipsViewButtonClosesItAndOpensItsWindow()
    {
        Play.NewGame();
        Play.Do("press Game SystemTip SystemTip_OpenWindow 升级 1");
        // The tip is addressed by its instantiated clone name. Pressing view removes the tip,
        // opens ui_upgrade for window argument 1, and restarts the clock.
        Play.Do("press Game SystemTip View_OpenWindow Canvas/UI/tip/tip_openwindow(Clone)");
        Play.Run(0.05f);
        Assert.Empty(Kids("Canvas/UI/tip"));
        Assert.True(Play.Active("Canvas/UI/ui_upgrade"));
        Assert.True(GameLogic.TimeGo);
    }

    [Fact]
    public void GainsFlyInOneAfterAnotherNoneForZero()
    {
        Play.NewGame();
        // Four changes are made, but only the two gains, 100 money and 5 gems, create entries;
        // zero wuzi and a money loss of 50 add none. The second entry's back stays hidden at
        // first, is shown by 0.6 s, and both entries are gone by 1.6 s.
        GameData.SetMoney(100);
        GameData.SetGem(5);
        GameData.SetWuzi(0);
        GameData.SetMoney(-50);
        Assert.Equal(new[] { "100", "5" }, Kids().Select(g => g.Find("back/num").GetComponent<Text>().text));
        Assert.Equal(new[] { true, false }, Kids().Select(g => g.Find("back").gameObject.activeSelf));
        Play.Run(0.6f);
        Assert.True(Kids()[1].Find("back").gameObject.activeSelf);
        Play.Run(1);
        Assert.Empty(Kids());
        // Money from the click reward goes into a separate container, ani2.
        GameData.SetMoney_ClickGetMoney(30);
        Assert.Equal("30", Kids("Canvas/UI/ani2")[0].Find("back/num").GetComponent<Text>().text);
    }

    [Fact]
    public void GuideStepsAreClosedByTheirActions()
    {
        Play.NewGame();
        // Step 0 is the only guide step showing after the first second.
        Play.Run(1);
        Assert.Equal(new[] { 0 }, GuideShown());
        // Each of these five actions closes the current step and shows the next one. The step
        // number is read from GuideTipIndex before each press.
        foreach (string action in new[] { "GameLogic ClickGetMoney", "GameLogic ClickGetMoney2", "UI_Upgrade OpenWindow", "UI_Goal OpenWindow", "GameLogic SelectBingchuang Canvas/UI/mainUI/bingfang/bingchuang/1" })
        {
            int step = GameData.Player.GuideTipIndex;
            Play.Do("press Game " + action);
            Assert.Equal(new[] { step + 1 }, GuideShown());
        }
        Play.Do("press Game UI_Goal CloseWindow");
        // Time advances one second at a time, at most 60 times, until ZhiliaoType[1] is no longer
        // negative, so there is a treatment type to press.
        for (int i = 0; i < 60 && GameData.Yiyuan.ZhiliaoType[1] < 0; i++)
        {
            Play.Live(1);
        }
        // The ward tabs carry OptionData IDs 0-3, as the medicine buttons do.
        Play.Do("press Game GameLogic Zhiliao Canvas/UI/mainUI/bingfang/tab/" + GameData.Yiyuan.ZhiliaoType[1]);
        Assert.Equal(new[] { 6 }, GuideShown());
        // Opening the help window after step 6 ends the guide, and no step shows a second later.
        Play.Do("press Game UI_GameHelp OpenWindow");
        Play.Run(1);
        Assert.Empty(GuideShown());
    }

    [Fact]
    public void LaterGuideStepSkipsEarlierOnesAndHiddenStepShowsAgain()
    {
        Play.NewGame();
        Play.Run(1);
        // Doing the step-3 action first jumps straight to step 3. The money click that follows
        // does not move it back to step 1.
        Play.Do("press Game UI_Upgrade OpenWindow");
        Play.Do("press Game GameLogic ClickGetMoney");
        Assert.Equal(new[] { 3 }, GuideShown());
        // Hiding step 3 by hand does not end it: within 0.8 s it is shown again.
        Commands.Find("Canvas/UI/guide/3").gameObject.SetActive(false);
        Play.Run(0.8f);
        Assert.Equal(new[] { 3 }, GuideShown());
    }

    [Fact]
    public void HelpWindowOpensAtOnceOrTwoSecondsLater()
    {
        Play.NewGame();
        // OpenWindow2 delays the help window by two seconds: it is still closed at 1.9 s and open
        // at 2.1 s.
        Play.Do("press Game UI_GameHelp OpenWindow2");
        Play.Run(1.9f);
        Assert.False(Play.Active("Canvas/UI/ui_help"));
        Play.Run(0.2f);
        Assert.True(Play.Active("Canvas/UI/ui_help"));
    }

    [Fact]
    public void RewardListMergesSameIdsAndClearsOldRows()
    {
        Play.NewGame();
        var rewards = Play.Get<UI_Reward>();
        rewards.OpenWindow(new List<int[]> { new[] { 3, 1 } });
        Play.Run(0.1f);
        // Ids -1 and 7 each appear twice, so their counts add up to 8 (5+3) and 6 (2+4), and the
        // rows keep first-seen order. The row for id 3 from the first call is gone. Skip(1) passes
        // over the grid's first child.
        rewards.OpenWindow(new List<int[]> { new[] { -1, 5 }, new[] { -2, 1 }, new[] { -1, 3 }, new[] { 7, 2 }, new[] { 7, 4 } });
        Play.Run(0.1f);
        Transform grid = Commands.Find("Canvas/UI/ui_reward/window/img_back/grid");
        Assert.Equal(new[] { "-1:8", "-2:1", "7:6" }, grid.Cast<Transform>().Skip(1).Select(r => r.name + ":" + r.Find("count").GetComponent<Text>().text));
        // The reward window's AudioSource is left unmuted.
        Assert.False(Play.Get<AudioSource>("Canvas/UI/ui_reward/window").mute);
    }

    [Fact]
    public void NewsEntryFillsEveryListAndIsHandled()
    {
        Play.NewGame();
        // Sending news 0 shows string 900 from LanguageBase and adds exactly one item to each of
        // the six parallel lists.
        Play.Do("press Game GameNews SendNewsById 0");
        Assert.Equal(new[] { LanguageBase.GetString(900) }, Play.Messages());
        Assert.All(new System.Collections.ICollection[] { GameData.News.Info, GameData.News.State, GameData.News.EffectType, GameData.News.Effect, GameData.News.CreateTime, GameData.News.EffectiveTime }, l => Assert.Single(l));
        // A second send adds an entry with state 0 after the first's 1. DealWithNews(1, false)
        // then sets that second entry's state to 1.
        GameNews.SendNews(0);
        Assert.Equal(new[] { 1, 0 }, GameData.News.State);
        GameNews.DealWithNews(1, false);
        Assert.Equal(new[] { 1, 1 }, GameData.News.State);
    }

    [Fact]
    public void MainCameraBlursWhileAnyPanelIsOpen()
    {
        Play.NewGame();
        var blur = Play.Get<BlurScript>("Main Camera");
        // The blur stays on while any panel is open, including across closing one panel and
        // opening another. After the last panel closes, the blur is still on at 0.05 s and off by
        // 0.15 s.
        Play.Do("press Game UI_Goal OpenWindow");
        Play.Do("press Game UI_Upgrade OpenWindow");
        Play.Do("press Game UI_Goal CloseWindow");
        Play.Run(0.2f);
        Assert.True(blur.enabled);
        Play.Do("press Game UI_Upgrade CloseWindow");
        Play.Do("press Game UI_Goal OpenWindow");
        Play.Run(0.2f);
        Assert.True(blur.enabled);
        Play.Do("press Game UI_Goal CloseWindow");
        Play.Run(0.05f);
        Assert.True(blur.enabled);
        Play.Run(0.1f);
        Assert.False(blur.enabled);
    }

    [Fact]
    public void SceneChangeEffectPausesTheClockUntilItsTimeIsOver()
    {
        Play.NewGame();
        // Effect 1 stops the clock and turns on the UI camera's wave and blur and the cover. All
        // of these are undone after 1.05 s.
        Play.Do("press Game GameLogic ChangeSceneEffect 1");
        Assert.False(GameLogic.TimeGo);
        Assert.True(Play.Get<WaterWaveScript>("UI Camera").enabled && Play.Get<BlurScript>("UI Camera").enabled);
        Assert.True(Play.Active("Canvas/UI/ui_cover"));
        Play.Run(1.05f);
        Assert.True(GameLogic.TimeGo);
        Assert.False(Play.Get<WaterWaveScript>("UI Camera").enabled || Play.Get<BlurScript>("UI Camera").enabled);
        Assert.False(Play.Active("Canvas/UI/ui_cover"));
    }

    [Fact]
    public void PressedSpriteDimsAndBrightensUnlessOverUIOrIndexMinusOne()
    {
        Play.NewGame();
        const string doctor = "Canvas/UI/world/doctor1";
        // Tapping doctor1 dims its sprite to alpha 0.5, and it is back to 1 by 0.2 s.
        Play.Do("tap " + doctor);
        Play.Run(0.05f);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>(doctor).color.a);
        Play.Run(0.15f);
        Assert.Equal(1f, Play.Get<SpriteRenderer>(doctor).color.a);
        // doctor0 is dimmed by a tap but does not brighten again, still at 0.5 after 0.2 s.
        Play.Do("tap Canvas/UI/world/doctor0");
        Play.Run(0.2f);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("Canvas/UI/world/doctor0").color.a);
        // A MouseDown with its second argument true leaves doctor1 at full alpha.
        Host.MouseDown(Commands.Find(doctor).gameObject, true);
        Play.Run(0.15f);
        Assert.Equal(1f, Play.Get<SpriteRenderer>(doctor).color.a);
    }

    [Fact]
    public void PlayerPrefsXKeepsArraysOfEachType()
    {
        Play.Launch();
        // Each array type, a custom separator, and Vector3 make a round trip through PlayerPrefs.
        PlayerPrefsX.SetBoolArray("b", true, false);
        Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
        PlayerPrefsX.SetIntArray("i", 3, -1);
        Assert.Equal(new[] { 3, -1 }, PlayerPrefsX.GetIntArray("i"));
        PlayerPrefsX.SetFloatArray("f", 1.5f, -2f);
        Assert.Equal(new[] { 1.5f, -2f }, PlayerPrefsX.GetFloatArray("f"));
        PlayerPrefsX.SetStringArray("s", "a", "b c");
        Assert.Equal(new[] { "a", "b c" }, PlayerPrefsX.GetStringArray("s"));
        PlayerPrefsX.SetStringArray("c", ',', "x", "y");
        Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("c", ','));
        PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3));
        Assert.Equal(3f, PlayerPrefsX.GetVector3("v").z);

        // SetIntArray with no values returns false and stores no key. SetStringArray with only a
        // separator also returns false, and key c still exists from the earlier call.
        Assert.Equal((false, false), (PlayerPrefsX.SetIntArray("i"), PlayerPrefs.HasKey("i")));
        Assert.Equal((false, true), (PlayerPrefsX.SetStringArray("c", ','), PlayerPrefs.HasKey("c")));
        // Missing keys give an empty array, a zero vector, or the default repeated to the given
        // length (7 twice). A stored array wins over the default.
        Assert.Empty(PlayerPrefsX.GetBoolArray("none"));
        Assert.Equal(0f, PlayerPrefsX.GetVector3("none").x);
        Assert.Equal(new[] { 7, 7 }, PlayerPrefsX.GetIntArray("none", 7, 2));
        Assert.Equal(new[] { 1.5f, -2f }, PlayerPrefsX.GetFloatArray("f", 0f, 5));
    }

    [Fact]
    public void GameDataConvertsPaysAndKeepsTotals()
    {
        Play.NewGame();
        Assert.Equal(new List<long> { 12, -3 }, GameData.ChangeStringListToLongList(new List<string> { "12", "-3" }));
        Assert.Equal(new List<string> { "12", "-3" }, GameData.ChangeLongListToStringList(new List<long> { 12, -3 }));
        Assert.Equal(new List<float> { 4f, -1f }, GameData.ChangeIntArrayToFloatList(new[] { 4, -1 }));

        // The test expects award type 0 to add money and type 2 to add gems, taking a new game to
        // 1050 money and 13 gems.
        GameData.GetAward(0, 50);
        GameData.GetAward(2, 3);
        Assert.Equal((1050L, 13), (GameData.Player.Money, GameData.Player.Gem));
        GameData.Player.Goal = new List<int> { 2, 0, 1, 0 };
        Assert.Equal(0.5f, GameData.GetAllGoalProgress());
        GameData.World.Time[0] = 4;
        Assert.Equal(2f, GameData.GetMoneyScale());
        GameData.World.Time[0] = 40;
        Assert.Equal(8f, GameData.GetMoneyScale());

        // Spending 200 leaves AllMoney and record_maxmoney at the 50 from the award, and spending
        // 3 gems leaves AllGem and its record at 3, so losses do not count toward totals.
        GameData.SetMoney(-200);
        Assert.Equal((850L, 50L), (GameData.Player.Money, GameData.Player.AllMoney));
        Assert.Equal(50, PlayerPrefs.GetInt("record_maxmoney"));
        GameData.SetGem(-3);
        Assert.Equal((10, 3, 3), (GameData.Player.Gem, GameData.Player.AllGem, PlayerPrefs.GetInt("record_maxgem")));
        // AllMoney is capped at GameDefine.maxMoney and Wuzi at 999999999.
        GameData.Player.AllMoney = GameDefine.maxMoney - 1;
        GameData.SetMoney(10);
        Assert.Equal(GameDefine.maxMoney, GameData.Player.AllMoney);
        GameData.Player.Wuzi = 999999990;
        GameData.SetWuzi(100);
        Assert.Equal(999999999, GameData.Player.Wuzi);
    }

    static Color CostColor(Text label, int cost1, long cost2, int type)
    {
        GameTip.ColorCost(cost1, cost2, type, label.gameObject);
        return label.color;
    }

    static Color MoneyColor(Text label, string num)
    {
        label.text = num;
        GameTip.ColorMoney(label.gameObject);
        return label.color;
    }

    [Fact]
    public void CostAndMoneyColorsAndShortMoneyNumbers()
    {
        Play.NewGame();
        Text label = Play.Get<Text>("Canvas/UI/information/img_back/money/num");
        // With type 0, cost1 is checked against 1000 money: it is normal at 1000 and not enough at
        // 1001. With cost1 set to -1, cost2 is checked instead. Type 1 with 11 against 10 gems is
        // not enough.
        Assert.Equal(GameDefine.Text_CostNormal, CostColor(label, 1000, 0, 0));
        Assert.Equal(GameDefine.Text_CostNotEnough, CostColor(label, 1001, 0, 0));
        Assert.Equal(GameDefine.Text_CostNotEnough, CostColor(label, -1, 1001, 0));
        Assert.Equal(GameDefine.Text_CostNotEnough, CostColor(label, 11, 0, 1));
        Assert.Equal(GameDefine.Text_CostNormal, CostColor(label, 5000, 0, 2));

        // The money color steps up at 10^7, 10^8 and 10^9 and once more above that. The largest
        // case also rewrites the label as 12.35 B.
        Assert.Equal(GameDefine.Text_Money[0], MoneyColor(label, "9999999"));
        Assert.Equal(GameDefine.Text_Money[1], MoneyColor(label, "10000000"));
        Assert.Equal(GameDefine.Text_Money[2], MoneyColor(label, "100000000"));
        Assert.Equal(GameDefine.Text_Money[3], MoneyColor(label, "1000000000"));
        Assert.Equal(GameDefine.Text_Money[4], MoneyColor(label, "12345678901"));
        Assert.Equal("12.35 B", label.text);

        // Numbers stay as they are below 100000. With Language 2 the threshold is one million and
        // the suffixes change to M and B.
        Assert.Equal("99999", GameTip.GetPopularMoneyNumber("99999"));
        Assert.Equal("10万", GameTip.GetPopularMoneyNumber("100000"));
        Assert.Equal("12.35万", GameTip.GetPopularMoneyNumber("123456"));
        Assert.Equal("1亿", GameTip.GetPopularMoneyNumber("100000000"));
        PlayerPrefs.SetInt("Language", 2);
        Assert.Equal("999999", GameTip.GetPopularMoneyNumber("999999"));
        Assert.Equal("1M", GameTip.GetPopularMoneyNumber("1000000"));
        Assert.Equal("2.50B", GameTip.GetPopularMoneyNumber("2500000000"));
    }

    [Fact]
    public void BackgroundMusicChangesOnlyToAnotherClip()
    {
        Play.NewGame();
        var music = Play.Get<AudioSource>("BackgroundMusic");
        var same = new AudioClip { name = "bgm" };
        music.clip = same;
        // Naming the clip that is already playing keeps the same object. Any other current clip is
        // replaced by sound/bgm loaded from Resources.
        Settings.ChangeBackgroundMusic("bgm");
        Assert.Same(same, music.clip);
        music.clip = new AudioClip { name = "old" };
        Settings.ChangeBackgroundMusic("bgm");
        Assert.Same(Resources.Load("sound/bgm"), music.clip);
    }

    /// <summary>
    /// Appends every callback to Heard in order, so one string proves that both were forwarded.
    /// </summary>
    class Listener : IDislikeInteractionListener
    {
        public string Heard = "";

        public void OnSelected(int position, string value)
        {
            Heard += position + value;
        }

        public void OnCancel()
        {
            Heard += "cancel";
        }
    }

    [Fact]
    public void AdSdkCodesAndDislikeDialogGoToTheJavaSide()
    {
        // Slot types map to Android codes 1 to 5 and 7 to 9, with 6 skipped, and orientations map
        // to 1 and 2. Any value outside either enum throws NotSupportedException.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 7, 8, 9 }, Enum.GetValues<AdSlotType>().Select(t => t.ToAndroid()));
        Assert.Equal(new[] { 1, 2 }, Enum.GetValues<AdOrientation>().Select(o => o.ToAndroid()));
        Assert.Throws<NotSupportedException>(() => ((AdSlotType)99).ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)99).ToAndroid());

        // The Java object records each call by name with its arguments. The callback is passed as
        // an AndroidJavaProxy, and invoking it with Java method names reaches the listener.
        var java = new AndroidJavaObject("ad.sdk.AdDislike");
        var dislike = new AdDislike(java);
        var listener = new Listener();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal(new[] { "showDislikeDialog", "setDislikeInteractionCallback" }, java.Calls.Select(c => c.Key));
        var proxy = (AndroidJavaProxy)java.Calls[1].Value[0];
        proxy.Invoke("onSelected", new object[] { 2, "无聊" });
        proxy.Invoke("onCancel", new object[0]);
        Assert.Equal("2无聊cancel", listener.Heard);
    }
}
