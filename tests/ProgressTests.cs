/*
 * Checks goals, skill upgrades, the summary at the end of the outbreak and sharing. Each test
 * starts from Play.NewGame, writes straight into the GameData statics, and sends "press" commands
 * that call named methods on scene objects. It then checks UI text, active state, GameData and
 * PlayerPrefs. Game state is static, so each test sets the fields a tick or press reads right
 * before that tick or press. EndOutbreak is the shared way to finish an outbreak.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Goal rows are clones under one grid, and the tests pick one with a "[n]" suffix on this
    /// path.
    /// </summary>
    const string GoalRow = "Canvas/UI/ui_goal/window/img_back/list/scroll/grid/child(Clone)";
    const string SkillRow = "Canvas/UI/ui_upgrade/window/img_back/list/scroll/grid/child(Clone)";
    /// <summary>
    /// Marker on the goal button. The tests expect it to stay active while any finished goal is
    /// still unclaimed.
    /// </summary>
    const string Marker = "Canvas/UI/mainUI/function/img_back/btns/btn_goal/tip";

    /// <summary>Day 19's last tick passes with nobody suspected, confirmed or waiting.</summary>
    static void EndOutbreak()
    {
        // The suspected, confirmed and waiting counters are zeroed because a confirmed patient
        // left over keeps the summary closed, as the outbreak-end test shows.
        GameData.World.Time = new[] { 19, 180 };
        GameData.Player.YisiNum = 0;
        GameData.Player.QuezhenNum = 0;
        GameData.Player.WeizhiliaoNum = 0;
        Play.Live(2);
    }

    [Fact]
    public void GoalsAreMarkedListedAndEachRewardPaidOnce()
    {
        Play.NewGame();
        // The hospital must already have an icon (IconId[0] >= 0), checked next, before the effect
        // is pressed.
        Play.Live(12);
        Assert.True(GameData.Yiyuan.IconId[0] >= 0);
        // After the press the goal list shows 10/50 for goal 1. So the press counts one cure on
        // top of the 9 set here.
        GameData.Player.ZhiyuNum = 9;
        GameData.Player.ZhiyuNum_Texiao = 4;
        GameData.Player.Texiao = 1;
        Play.Do("press Game GameLogic Texiao");
        // Goals 0 and 2 are finished, and goals 1 and 3 to 5 are not.
        Assert.Equal(new[] { 1, 0, 1, 0, 0, 0 }, GameData.Player.Goal);
        Assert.True(Play.Active(Marker));

        Play.Do("press Game UI_Goal OpenWindow");
        Assert.Equal("已完成", Play.Text("Canvas/UI/ui_goal/show/0/bg/str"));
        Assert.True(Play.Active("Canvas/UI/ui_goal/show/0/get"));
        Assert.Equal("未完成", Play.Text("Canvas/UI/ui_goal/show/1/bg/str"));
        Assert.False(Play.Active("Canvas/UI/ui_goal/show/1/get"));
        Assert.Equal("可领取", Play.Text(GoalRow + "[0]/state"));
        Assert.True(Play.Active(GoalRow + "[0]/btn_get"));
        Assert.Equal("10/50", Play.Text(GoalRow + "[1]/state"));
        Assert.Equal("0/1", Play.Text(GoalRow + "[3]/state"));

        int gem = GameData.Player.Gem;
        // The same goal is claimed three ways, twice from its row and once from show/0. The total
        // paid is 5 gems, so each repeat pays nothing.
        Play.Do("press Game UI_Goal GetReward " + GoalRow + "[0]");
        Play.Do("press Game UI_Goal GetReward " + GoalRow + "[0]");
        Play.Do("press Game UI_Goal Get Canvas/UI/ui_goal/show/0/get");
        Assert.Equal(gem + 5, GameData.Player.Gem);
        Assert.Equal("已领取", Play.Text(GoalRow + "[0]/state"));
        Assert.False(Play.Active(GoalRow + "[0]/btn_get"));
        // Goal 2 is still finished and unclaimed, so the marker stays.
        Assert.True(Play.Active(Marker));

        // show/1 is unfinished, so its Get pays nothing. Goal 2 is then claimed twice from show/2
        // and once from row [2], and gems rise by 10 more, from gem + 5 to gem + 15.
        Play.Do("press Game UI_Goal Get Canvas/UI/ui_goal/show/1/get");
        Play.Do("press Game UI_Goal Get Canvas/UI/ui_goal/show/2/get");
        Play.Do("press Game UI_Goal Get Canvas/UI/ui_goal/show/2/get");
        Play.Do("press Game UI_Goal GetReward " + GoalRow + "[2]");
        Assert.Equal(gem + 15, GameData.Player.Gem);
        Assert.Equal("已领取", Play.Text("Canvas/UI/ui_goal/show/2/bg/str"));
        Assert.False(Play.Active("Canvas/UI/ui_goal/show/2/get"));
        // With nothing left to claim, the marker goes off.
        Assert.False(Play.Active(Marker));

        Play.Do("press Game UI_Goal CloseWindow");
        // Closing, waiting 0.1 s and reopening rebuilds the list. The expected order puts the
        // unfinished goals 1, 3, 4 and 5 first in index order, and the claimed goals 0 and 2 last.
        Play.Run(0.1f);
        Play.Do("press Game UI_Goal OpenWindow");
        string[] infos = GameConfig.Goal.Info;
        Assert.Equal(new[] { infos[1], infos[3], infos[4], infos[5], infos[0], infos[2] }, Enumerable.Range(0, 6).Select(i => Play.Text(GoalRow + "[" + i + "]/info")));
        Assert.Equal("已领取", Play.Text(GoalRow + "[5]/state"));
    }

    [Fact]
    public void OpenedWardAndCleanFinishMarkTheirGoals()
    {
        Play.NewGame();
        for (int i = 0; i < 8; i++)
        {
            // All eight unlock states and 5000 money are set so that opening ward tab 1 goes
            // through. Only goal 3 is marked by it.
            GameData.Yiyuan.JiesuoState[i] = 1;
        }
        GameData.Player.Money = 5000;
        Play.Do("press Game GameLogic OpenBingfang Canvas/UI/mainUI/bingfang/tab/1");
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 0 }, GameData.Player.Goal);
        Assert.True(Play.Active(Marker));

        // One death is enough to keep goal 5 unset, even though the outbreak ends and the summary
        // opens.
        GameData.Player.SiwangNum = 1;
        EndOutbreak();
        Assert.True(Play.Active("Canvas/UI/ui_over"));
        Assert.Equal(0, GameData.Player.Goal[5]);

        // NewGame calls Launch, which picks a new prefs file, so the record written below comes
        // from this run alone.
        Play.NewGame();
        Play.Live(12);
        // The stored 25 is larger than the 20 days this game reaches, and the test expects it to
        // survive the finish.
        PlayerPrefs.SetInt("record_maxtime", 25);
        GameData.World.Time = new[] { 20, 1 };
        GameData.Player.YisiNum = 0;
        GameData.Player.QuezhenNum = 1;
        GameData.Player.Texiao = 1;
        // With no suspects, one confirmed patient and the clock at day 20, pressing Texiao sets
        // goal 5 and records Max_ZhiyuTime as 20.
        Play.Do("press Game GameLogic Texiao");
        Assert.Equal(1, GameData.Player.Goal[5]);
        Assert.Equal(20, GameData.Player.Max_ZhiyuTime);
        Assert.Equal(25, PlayerPrefs.GetInt("record_maxtime"));
    }

    [Fact]
    public void UpgradeShowsTheSkillsAndPaysForALevel()
    {
        Play.NewGame();
        Play.Do("press Game UI_Upgrade OpenWindow");
        // Skill 0 at Lv.1 confirms every 10.0 s, and each level takes 2.0 s off.
        Assert.Equal("每10.0秒确诊一名疑似病人", Play.Text(SkillRow + "[0]/info"));
        Assert.Equal("下一级：确诊时间缩短2.0秒", Play.Text(SkillRow + "[0]/effect"));
        Assert.Equal("每次收获30资金，4级起自动收获", Play.Text(SkillRow + "[3]/info"));
        // Skill 3 shows a cost of 5. The next test refuses it when the player holds 4 gems.
        Assert.Equal("5", Play.Text(SkillRow + "[3]/btn_up/cost/num"));

        GameData.Player.Money = 1500;
        // The level costs 1000 of the 1500 set. At Lv.2 the interval becomes 10.0 − 2.0 = 8.0 s,
        // and the next level is priced at 3000.
        Play.Do("press Game UI_Upgrade UpgradeSkill " + SkillRow + "[0]");
        Assert.Equal(500, GameData.Player.Money);
        Assert.Contains("升级成功", Play.Messages());
        Assert.Equal("Lv.2", Play.Text(SkillRow + "[0]/lv"));
        Assert.Equal("每8.0秒确诊一名疑似病人", Play.Text(SkillRow + "[0]/info"));
        Assert.Equal("3000", Play.Text(SkillRow + "[0]/btn_up/cost/num"));
    }

    [Fact]
    public void UpgradeIsRefusedWithoutItsCurrencyAndEndsAtTheTopLevel()
    {
        Play.NewGame();
        Play.Do("press Game UI_Upgrade OpenWindow");
        // There are two rounds. Skills 0, 1 and 4 are refused at 999 money while gems are
        // plentiful. Skills 2 and 3 are refused at 4 gems while money is plentiful. So only the
        // right currency can be the reason each time.
        foreach (var (skills, money, gem, message) in new[] { (new[] { 0, 1, 4 }, 999L, 1000, "资金不足"), (new[] { 2, 3 }, 100000L, 4, "爱心不足") })
        {
            GameData.Player.Money = money;
            GameData.Player.Gem = gem;
            foreach (int i in skills)
            {
                Play.Do("press Game UI_Upgrade UpgradeSkill " + SkillRow + "[" + i + "]");
                // GetSkillLevel counts from 0 while the label counts from 1, so level 0 reads
                // Lv.1.
                Assert.Equal(0, UI_Upgrade.GetSkillLevel(i));
                Assert.Equal("Lv.1", Play.Text(SkillRow + "[" + i + "]/lv"));
            }
            // A refused upgrade changes neither currency and shows the refusal message.
            Assert.Equal(money, GameData.Player.Money);
            Assert.Equal(gem, GameData.Player.Gem);
            Assert.Contains(message, Play.Messages());
        }

        // TexiaoLevel drives skill 2's row. Level 4 shows as Lv.5, the top, where the upgrade
        // button and next-level effect are hidden while skill 1 still has its button.
        GameData.Player.TexiaoLevel = 4;
        Play.Run(1.1f);
        Assert.Equal("Lv.5", Play.Text(SkillRow + "[2]/lv"));
        Assert.False(Play.Active(SkillRow + "[2]/btn_up"));
        Assert.False(Play.Active(SkillRow + "[2]/effect"));
        Assert.True(Play.Active(SkillRow + "[1]/btn_up"));
        GameData.Player.Gem = 1000;
        // Even with 1000 gems, a press at the top level changes neither the level nor the gems.
        Play.Do("press Game UI_Upgrade UpgradeSkill " + SkillRow + "[2]");
        Assert.Equal(4, GameData.Player.TexiaoLevel);
        Assert.Equal(1000, GameData.Player.Gem);
    }

    [Fact]
    public void OutbreakEndOpensTheSummaryOnceKeepsTheRecordAndUploads()
    {
        Play.NewGame();
        GameData.Player.QuezhenAllNum = 30;
        GameData.Player.ZhiyuNum = 28;
        GameData.Player.SiwangNum = 2;
        GameData.World.Time = new[] { 19, 180 };
        GameData.Player.YisiNum = 0;
        GameData.Player.QuezhenNum = 1;
        // One confirmed patient left at the last tick keeps the summary closed.
        Play.Live(2);
        Assert.False(Play.Active("Canvas/UI/ui_over"));

        // Output is cleared so that the address check below sees only lines from the ending.
        Play.Output.Clear();
        GameData.Player.QuezhenNum = 0;
        Play.Live(2);
        Assert.True(Play.Active("Canvas/UI/ui_over"));
        Assert.Equal("疫情终于结束，共持续了20天", Play.Text("Canvas/UI/ui_over/tip1"));
        // These are the three totals set above, 30, 28 and 2. The 20 days are also stored under
        // record_normaltime.
        Assert.Equal("确诊30人 治愈28人 重症2人", Play.Text("Canvas/UI/ui_over/tip2"));
        Assert.Equal("20", Play.Text("Canvas/UI/ui_over/act/again/score2/num2"));
        Assert.Equal("抗疫英雄", Play.Text("Canvas/UI/ui_over/act/again/info/info1/num1"));
        Assert.Equal("28", Play.Text("Canvas/UI/ui_over/act/again/info/info2/num2"));
        Assert.Equal("30", Play.Text("Canvas/UI/ui_over/act/again/info/info3/num2"));
        Assert.Equal("点点医院", Play.Text("Canvas/UI/ui_over/act/again/mingcheng/name"));
        Assert.Equal(20, PlayerPrefs.GetInt("record_normaltime"));
        Assert.Contains(Play.Output, l => l.Contains("127.0.0.1:9"));

        // After Home, two more seconds must not reopen the summary, so it opens once per ending.
        Play.Do("press Game UI_Over Home");
        Play.Live(2);
        Assert.False(Play.Active("Canvas/UI/ui_over"));
    }

    [Fact]
    public void ShareFromTheSummaryPaysOnceADayWhileSharesAreLeft()
    {
        Play.NewGame();
        EndOutbreak();
        string picture = Path.Combine(Application.persistentDataPath, "share.png");
        // The old picture is deleted so that File.Exists proves this share wrote it.
        File.Delete(picture);
        int gem = GameData.Player.Gem;
        Play.Do("press Game UI_Over Share");
        // After 0.2 s the share is done. The panels are hidden, gems rose by shareAwardGem,
        // message 808 names the amount, and one of shareAwardTimes is used.
        Play.Run(0.2f);
        Assert.False(Play.Active("Canvas/UI/mainUI/LoseNews"));
        Assert.False(Play.Active("Canvas/UI/ui_over/pic1"));
        Assert.True(File.Exists(picture));
        Assert.Equal(gem + GameDefine.shareAwardGem, GameData.Player.Gem);
        Assert.Contains(string.Format(LanguageBase.GetString(808), GameDefine.shareAwardGem), Play.Messages());
        Assert.Equal(GameDefine.shareAwardTimes - 1, GameData.Player.ShareAwardLeft);

        // A second share the same day pays nothing. So does a share with today's key set to canget
        // but no shares left. Gems stay at one payment.
        Play.Do("press Game UI_Over Share");
        Play.Run(0.2f);
        PlayerPrefs.SetString(System.DateTime.Today.ToString("yyyy-MM-dd"), "canget");
        GameData.Player.ShareAwardLeft = 0;
        Play.Do("press Game UI_Over Share");
        Play.Run(0.2f);
        Assert.Equal(gem + GameDefine.shareAwardGem, GameData.Player.Gem);
    }
}
