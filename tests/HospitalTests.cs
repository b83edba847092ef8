/*
 * Drives the hospital game through Play and checks GameData fields, messages and UI texts
 * afterwards. Some steps press GameLogic handlers by UI path, and others call GameLogic or
 * GameData directly. Most tests start from Play.NewGame and advance time with Play.Run. The
 * Patient helper writes one bed's arrays directly, so a single CheckYiyuan call can be checked bed
 * by bed. GameDefine probability and threshold fields are static and shared by all tests, so each
 * test that overrides one restores it in a finally block.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HospitalTests
{
    /// <summary>
    /// UI path prefixes for the information bar, the ward panel and the rename input field; the
    /// helpers append child names to them.
    /// </summary>
    const string Info = "Canvas/UI/information/img_back/";
    const string Ward = "Canvas/UI/mainUI/bingfang/";
    const string Input = "Canvas/UI/changename/input";

    static void Logic(string method, string arg = "")
    {
        // Trim drops the trailing space when no argument is given, so Logic("Texiao") sends "press
        // Game GameLogic Texiao".
        Play.Do(("press Game GameLogic " + method + " " + arg).Trim());
    }

    static void Medicine(int type)
    {
        // Passes the path of the medicine button for the given type; in these tests it acts on bed
        // 0.
        Logic("Zhiliao", Ward + "info/yao/" + type);
    }

    /// <summary>A patient in the bed, with the progress, the medicine asked for (-1 none) and the requests made.</summary>
    static void Patient(int bed, int progress, int type = -1, int state = 0)
    {
        // IconId 3 marks the bed as taken, and the assertions treat a negative IconId as empty.
        // YongyaoTime starts at the full GameDefine value, so only beds changed afterwards are
        // near their deadline.
        GameData.Yiyuan.IconId[bed] = 3;
        GameData.Yiyuan.Name[bed] = "病人" + bed;
        GameData.Yiyuan.Progress[bed] = progress;
        GameData.Yiyuan.ZhiliaoType[bed] = type;
        GameData.Yiyuan.ZhiliaoState[bed] = state;
        GameData.Yiyuan.YongyaoTime[bed] = GameDefine.YongyaoTime;
    }

    [Fact]
    public void DayEndsAfter180TicksWithYesterdaysReportAndNewSuspects()
    {
        Play.NewGame();
        Play.Run(5);
        // The time slider shows (tick - 1) / 180: tick 1 gives 0 and tick 180 gives 179/180.
        Assert.Equal((GameData.World.Time[1] - 1) / 180f, Play.Get<Slider>(Info + "time/Slider").value);
        // Putting the clock on the last tick with known counters makes the next tick close the day
        // and report them.
        GameData.World.Time[1] = 180;
        GameData.Player.CurQuezhenNum = 3;
        GameData.Player.CurZhiyuNum = 1;
        int suspects = GameData.Player.YisiNum;
        Play.Run(1.1f);
        Assert.Contains("昨日疫情：\n疑似2、确诊3、治愈1", Play.Messages());
        // Time[0] is the day and Time[1] the tick. The roll leaves day 2, tick 1, clears the day's
        // counters and adds GameDefine.Bingren[1] to the suspects.
        Assert.Equal(new[] { 2, 1 }, GameData.World.Time);
        Assert.Equal(suspects + GameDefine.Bingren[1], GameData.Player.YisiNum);
        Assert.Equal(0, GameData.Player.CurQuezhenNum + GameData.Player.CurZhiyuNum);
        Assert.Equal("第2天", Play.Text(Info + "time/year"));
        Assert.Equal(0f, Play.Get<Slider>(Info + "time/Slider").value);
    }

    [Fact]
    public void DayRollsOnTheTickAfter180AndAnEmptyDayHasNoReport()
    {
        Play.NewGame();
        GameData.World.Time = new[] { 20, 1 };
        // 179 ticks take tick 1 to 180 without rolling; only the 180th tick moves to day 21, tick
        // 1.
        for (int i = 0; i < 179; i++)
        {
            GameData.WorldTimeGo();
        }
        Assert.Equal(new[] { 20, 180 }, GameData.World.Time);
        GameData.WorldTimeGo();
        Assert.Equal(new[] { 21, 1 }, GameData.World.Time);
        // No day counters were set, and the roll produces no message at all.
        Assert.Empty(Play.Messages());
    }

    [Fact]
    public void ExaminationConfirmsASuspectWhenTheBarIsFullAndStopsWithoutSuspects()
    {
        Play.NewGame();
        // Ten seconds of play confirm one suspect: suspects drop to 1 and confirmed patients rise
        // to 3.
        Play.Run(10);
        Assert.Equal(1, GameData.Player.YisiNum);
        Assert.Equal(3, GameData.Player.QuezhenNum);
        Assert.Equal("疑似病人：1", Play.Text("Canvas/UI/mainUI/jiancha/yisi"));
        Assert.Equal("确诊病人：3", Play.Text("Canvas/UI/mainUI/jiancha/quezhen"));
        // The label shows Jiancha / 10 with one decimal, so 500 reads 50.0%.
        Assert.Equal("正在检查 " + (GameData.Player.Jiancha / 10f).ToString("f1") + "%", Play.Text("Canvas/UI/mainUI/jiancha/txt_jiancha"));

        // With no suspects the bar holds at 500 for two seconds and nobody is confirmed.
        GameData.Player.YisiNum = 0;
        GameData.Player.Jiancha = 500;
        Play.Run(2);
        Assert.Equal(500, GameData.Player.Jiancha);
        Assert.Equal(3, GameData.Player.QuezhenNum);
        Assert.Equal("正在检查 50.0%", Play.Text("Canvas/UI/mainUI/jiancha/txt_jiancha"));
    }

    [Fact]
    public void WaitingPatientsTakeTheBedsAndAWorsenedOneDies()
    {
        Play.NewGame();
        // After two seconds no patient is left waiting, and bed 1's info panel names its patient.
        Play.Run(2);
        Assert.Equal(0, GameData.Player.WeizhiliaoNum);
        Assert.Equal("正在恢复", Play.Text(Ward + "bingchuang/1/state"));
        Assert.Equal("1号病床：" + GameData.Yiyuan.Name[0], Play.Text(Ward + "info/name"));

        string name = GameData.Yiyuan.Name[1];
        // A worsened patient (Ehua 1) at progress 5 dies on the next tick: a message names ward
        // and bed, the top bar text updates and the bed icon is hidden.
        GameData.Yiyuan.Ehua[1] = 1;
        GameData.Yiyuan.Progress[1] = 5;
        Play.Run(1.1f);
        Assert.Contains("1号病房2号病床【" + name + "】因病情恶化，不幸逝世。", Play.Messages());
        Assert.Equal("治愈：0    重症：1", Play.Text(Info + "time/renshu"));
        Assert.False(Play.Active(Ward + "bingchuang/1/icon"));
    }

    [Fact]
    public void EachBedGoesOnByItsStateInOneTick()
    {
        Play.NewGame();
        // The array is saved for the finally block. {100, 100} makes a cure pay money; {100, 0}
        // later makes it pay none.
        float[] prob = GameDefine.ZhiyuAward_Prob;
        try
        {
            GameDefine.ZhiyuAward_Prob = new[] { 100f, 100f };
            // Five patients wait, so an unlocked empty bed can be filled.
            GameData.Player.WeizhiliaoNum = 5;
            // Four beds in four states: bed 0 has no request, bed 1 has a request with one tick of
            // YongyaoTime left, bed 2 has worsened at progress 5, and bed 3 is at 98 with
            // ZhiliaoState 3.
            Patient(0, 28);
            Patient(1, 40, 2);
            GameData.Yiyuan.YongyaoTime[1] = 1;
            Patient(2, 5, 0);
            GameData.Yiyuan.Ehua[2] = 1;
            Patient(3, 98, -1, 3);
            // Bed 5 is unlocked but empty, so it takes a waiting patient (5 to 4 waiting).
            GameData.Yiyuan.JiesuoState[5] = 1;
            // At 99 the special-drug progress completes in this tick: Texiao becomes 1 and the
            // progress 0.
            GameData.Player.TexiaoProgress = 99;
            long money = GameData.Player.Money;
            GameLogic.CheckYiyuan();

            // Bed 0 gets a request of type 0 to 2, ZhiliaoState 1 and a YongyaoTime of 20.
            Assert.Equal(new[] { 1, 20 }, new[] { GameData.Yiyuan.ZhiliaoState[0], GameData.Yiyuan.YongyaoTime[0] });
            Assert.InRange(GameData.Yiyuan.ZhiliaoType[0], 0, 2);
            // Bed 1 missed its deadline: it worsens but keeps progress 40, and a warning names it.
            Assert.Equal(new[] { 1, 40 }, new[] { GameData.Yiyuan.Ehua[1], GameData.Yiyuan.Progress[1] });
            Assert.Contains("1号病房2号病床病人没有及时用药，病情开始恶化，请尽快用药", Play.Messages());
            Assert.Equal(1, GameData.Player.SiwangNum);
            Assert.Contains("1号病房3号病床【病人2】因病情恶化，不幸逝世。", Play.Messages());
            // Bed 3 is cured: one cure, ZhiyuGem gems and 250 to 750 money, with the amount in the
            // message.
            Assert.Equal(1, GameData.Player.ZhiyuNum);
            Assert.Equal(GameDefine.startGem + GameDefine.ZhiyuGem, GameData.Player.Gem);
            Assert.InRange(GameData.Player.Money - money, 250, 750);
            Assert.Contains(Play.Messages(), m => m.StartsWith("病人病人3治愈出院后送来" + (GameData.Player.Money - money) + "资金"));
            // Beds 2 to 4 end empty and bed 5 is filled.
            Assert.Equal(new[] { -1, -1, -1, 3 }, new[] { 2, 3, 4, 5 }.Select(b => GameData.Yiyuan.IconId[b] < 0 ? -1 : 3));
            Assert.Equal(4, GameData.Player.WeizhiliaoNum);
            Assert.Equal(new[] { 1, 0 }, new[] { GameData.Player.Texiao, GameData.Player.TexiaoProgress });

            // With the second value 0, the same cure pays no money.
            GameDefine.ZhiyuAward_Prob = new[] { 100f, 0f };
            money = GameData.Player.Money;
            Patient(3, 98, -1, 3);
            GameLogic.CheckYiyuan();
            Assert.Equal(2, GameData.Player.ZhiyuNum);
            Assert.Equal(money, GameData.Player.Money);
        }
        finally
        {
            GameDefine.ZhiyuAward_Prob = prob;
        }
    }

    [Fact]
    public void TheRightMedicineClearsTheRequestAndTheWrongOneIsRefused()
    {
        Play.NewGame();
        // After 16.5 seconds bed 0 is asking for a medicine.
        Play.Run(16.5f);
        int type = GameData.Yiyuan.ZhiliaoType[0];
        Assert.InRange(type, 0, 2);
        // (type + 1) % 3 is always another type in 0 to 2; for example, 2 gives 0. The wrong type
        // is refused, and no supply is used.
        Medicine((type + 1) % 3);
        Assert.Contains("请选择正确的药", Play.Messages());
        Assert.Equal(type, GameData.Yiyuan.ZhiliaoType[0]);
        Assert.Equal(10, GameData.Player.Wuzi);
        // The right type clears the request and uses one supply, shown as 9.
        Medicine(type);
        Assert.Equal(-1, GameData.Yiyuan.ZhiliaoType[0]);
        Assert.Equal("9", Play.Text(Info + "wuzi/num"));
    }

    [Fact]
    public void MedicineIsRefusedForAnEmptyBedWithoutSuppliesOrWhenNoneIsNeededAndMayCureAtOnce()
    {
        Play.NewGame();
        // The refusals come in this order: empty bed, then no supplies (the request stays), then
        // no request (no supply used).
        Medicine(0);
        Assert.Contains("该床位没有病人", Play.Messages());
        Patient(0, 30, 1);
        GameData.Player.Wuzi = 0;
        Medicine(1);
        Assert.Contains("医疗物资不足，无法用药", Play.Messages());
        Assert.Equal(1, GameData.Yiyuan.ZhiliaoType[0]);
        GameData.Player.Wuzi = 5;
        GameData.Yiyuan.ZhiliaoType[0] = -1;
        Medicine(1);
        Assert.Contains("该病人此时无需用药", Play.Messages());
        Assert.Equal(5, GameData.Player.Wuzi);

        float[] prob = GameDefine.ZhiliaoToZhiyu_Prob;
        try
        {
            GameDefine.ZhiliaoToZhiyu_Prob = new[] { 100f, 100f };
            // Meeting the ZhiyuNum condition with the probability forced to 100 makes a correct
            // dose cure at once. This frees bed 0 and still uses one supply (5 to 4).
            GameData.Player.ZhiyuNum = GameDefine.ZhiliaoToZhiyu_Condition;
            GameData.Yiyuan.ZhiliaoType[0] = 1;
            Medicine(1);
            Assert.Contains("病人病人0恢复迅速，直接痊愈了。", Play.Messages());
            Assert.Equal(-1, GameData.Yiyuan.IconId[0]);
            Assert.Equal(4, GameData.Player.Wuzi);
        }
        finally
        {
            GameDefine.ZhiliaoToZhiyu_Prob = prob;
        }
    }

    [Fact]
    public void SpecialDrugCuresAtOnceAndPaysItsHearts()
    {
        Play.NewGame();
        // Texiao is refused for an empty bed, then for a zero stock, and only then succeeds.
        Logic("Texiao");
        Assert.Contains("该床位没有病人", Play.Messages());
        Patient(0, 30, 2);
        Logic("Texiao");
        Assert.Contains("特效药不足", Play.Messages());
        GameData.Player.Texiao = 1;
        Logic("Texiao");
        Assert.Contains("用药成功，病人已痊愈", Play.Messages());
        Assert.Equal(-1, GameData.Yiyuan.IconId[0]);
        // One dose counts as a cure and a special-drug cure, paying ZhiyuGem plus TexiaoRewardGem.
        Assert.Equal(new[] { 0, 1, 1 }, new[] { GameData.Player.Texiao, GameData.Player.ZhiyuNum, GameData.Player.ZhiyuNum_Texiao });
        Assert.Equal(GameDefine.startGem + GameDefine.ZhiyuGem + GameDefine.TexiaoRewardGem, GameData.Player.Gem);
    }

    [Fact]
    public void AutomatedBedsCostMoreEachAndAreTreatedWithSupplies()
    {
        Play.NewGame();
        // Starting money is too little. With 10000, the first automation costs 2000, the next
        // bed's price reads 3000, and paying it leaves 5000.
        Logic("ToAuto");
        Assert.Contains("资金不足", Play.Messages());
        Assert.Equal(0, GameData.Yiyuan.Auto[0]);
        GameData.Player.Money = 10000;
        Logic("ToAuto");
        Assert.Equal(8000, GameData.Player.Money);
        Assert.False(Play.Active(Ward + "info/btn_auto"));
        Assert.Equal("3000", Play.Text(Ward + "info/btn_auto/cost/num"));
        Logic("SelectBingchuang", Ward + "bingchuang/1");
        Logic("ToAuto");
        Assert.Equal(5000, GameData.Player.Money);

        // On automated beds one CheckYiyuan clears both requests and bed 1's worsening without
        // changing progress. It uses one supply each (10 to 8).
        Patient(0, 30, 1);
        Patient(1, 20, 0);
        GameData.Yiyuan.Ehua[1] = 1;
        GameLogic.CheckYiyuan();
        Assert.Equal(new[] { -1, -1, 0, 20 }, new[] { GameData.Yiyuan.ZhiliaoType[0], GameData.Yiyuan.ZhiliaoType[1], GameData.Yiyuan.Ehua[1], GameData.Yiyuan.Progress[1] });
        Assert.Equal(8, GameData.Player.Wuzi);
        // Without supplies the request stays and its YongyaoTime only counts down by one.
        GameData.Player.Wuzi = 0;
        Patient(0, 30, 1);
        GameLogic.CheckYiyuan();
        Assert.Equal(GameDefine.YongyaoTime - 1, GameData.Yiyuan.YongyaoTime[0]);
    }

    [Fact]
    public void SuppliesAreBoughtWithHeartsAndTheTipsTellHowToGetMore()
    {
        Play.NewGame();
        // One supply costs 2 gems: 10 gems and 10 supplies become 8 and 11. With 1 gem the
        // purchase is refused and nothing changes.
        Logic("BuyWuzi");
        Assert.Equal(new[] { 8, 11 }, new[] { GameData.Player.Gem, GameData.Player.Wuzi });
        GameData.Player.Gem = 1;
        Logic("BuyWuzi");
        Assert.Contains("爱心不足", Play.Messages());
        Assert.Equal(new[] { 1, 11 }, new[] { GameData.Player.Gem, GameData.Player.Wuzi });
        // Indices 0 to 2 each show their own tip, after the refusal message from the failed
        // purchase.
        for (int i = 0; i < 3; i++)
        {
            Logic("GetMoreMoneyTip", i.ToString());
        }
        Assert.Equal(new[] { "爱心不足", "通过【收获捐赠】可获得资金", "通过【治愈病人】和【礼盒】可获得爱心", "通过【收获物资】可以获得医疗物资，也可以花费2爱心购买1个医疗物资，确定要购买吗？" }, Play.Messages());
    }

    [Fact]
    public void WardOpensAfterAllBedsOfThePreviousOneAndTheTabRebuildsTheBeds()
    {
        Play.NewGame();
        // Beds 2 to 7 of the first ward are unlocked in order for 6100 in all; the second ward
        // needs them before it opens for 5000.
        GameData.Player.Money = 20000;
        for (int bed = 2; bed < 8; bed++)
        {
            Logic("SelectBingchuang", Ward + "bingchuang/" + bed);
        }
        Assert.Equal(20000 - 6100, GameData.Player.Money);
        Logic("OpenBingfang", Ward + "tab/1");
        // The bed grid is rebuilt on a later frame and holds beds 8 to 15 after its first child.
        // With no patient, the name shows only the bed number.
        Play.Run(0.1f);
        Assert.Equal(20000 - 6100 - 5000, GameData.Player.Money);
        Assert.False(Play.Active(Ward + "tab/1/lock"));
        Assert.Equal(Enumerable.Range(8, 8).Select(i => i.ToString()), Commands.Find(Ward + "bingchuang").Cast<Transform>().Skip(1).Select(t => t.name));
        Assert.Equal("1号病床", Play.Text(Ward + "info/name"));

        Play.Run(2);
        // Back on the first ward, the panel names bed 1's patient again. Selecting bed 1 shows the
        // second bed with its progress to one decimal.
        Logic("OpenBingfang", Ward + "tab/0");
        Play.Run(0.1f);
        Assert.Equal("1号病床：" + GameData.Yiyuan.Name[0], Play.Text(Ward + "info/name"));
        Logic("SelectBingchuang", Ward + "bingchuang/1");
        Assert.Equal("2号病床：" + GameData.Yiyuan.Name[1], Play.Text(Ward + "info/name"));
        Assert.Equal("康复进度：" + GameData.Yiyuan.Progress[1].ToString("f1") + "%", Play.Text(Ward + "info/jindu"));
    }

    [Fact]
    public void WardsAndBedsOpenOnlyInOrderAndWithTheMoney()
    {
        Play.NewGame();
        // With 100 money every attempt fails, with messages in this order: a ward before its
        // predecessor, the second ward before all first-ward beds, bed 3 before bed 2, and bed 2
        // for lack of 300.
        GameData.Player.Money = 100;
        Logic("OpenBingfang", Ward + "tab/2");
        Logic("OpenBingfang", Ward + "tab/1");
        Logic("SelectBingchuang", Ward + "bingchuang/3");
        Logic("SelectBingchuang", Ward + "bingchuang/2");
        Assert.Equal(new[] { "请先解锁前面的病房", "请先解锁1号病房的全部病床", "请先解锁前面的病床", "资金不足300，无法解锁该病床" }, Play.Messages());
        for (int bed = 2; bed < 8; bed++)
        {
            GameData.Yiyuan.JiesuoState[bed] = 1;
        }
        // 4999 is one short of the ward's 5000, so money, BingfangState and the panel stay as they
        // were.
        GameData.Player.Money = 4999;
        Logic("OpenBingfang", Ward + "tab/1");
        Assert.Contains("资金不足5000，无法解锁新的病房", Play.Messages());
        Assert.Equal(4999, GameData.Player.Money);
        Assert.Equal(0, GameData.Player.BingfangState[1]);
        Assert.Equal("1号病床", Play.Text(Ward + "info/name"));
    }

    [Fact]
    public void DonationsAndSuppliesAreHarvestedAfterTheirCooldowns()
    {
        Play.NewGame();
        long money = GameData.Player.Money;
        // A donation pays 24 to 36; a second tap within the cooldown pays nothing.
        Logic("ClickGetMoney");
        Assert.InRange(GameData.Player.Money - money, 24, 36);
        money = GameData.Player.Money;
        Logic("ClickGetMoney");
        Assert.Equal(money, GameData.Player.Money);

        // The second harvest pays 120 to 180 money and 3 supplies, starts its timer at cooldown -
        // 1 and refuses another tap.
        Logic("ClickGetMoney2");
        Assert.InRange(GameData.Player.Money - money, 120, 180);
        Assert.Equal(13, GameData.Player.Wuzi);
        Assert.Equal(GameDefine.ClickGetMoney2_cooldown - 1, GameData.Player.Click2LeftTime);
        Logic("ClickGetMoney2");
        Assert.Equal(13, GameData.Player.Wuzi);
    }

    [Fact]
    public void HarvestsPayHeartsAtRandomAndRunByThemselvesFromTheirLevels()
    {
        Play.NewGame();
        float[] prob = GameDefine.ClickGetMoney_GemProb;
        try
        {
            // A forced gem chance gives one extra gem (10 to 11) with a message.
            GameDefine.ClickGetMoney_GemProb = new[] { 100f, 100f };
            Logic("ClickGetMoney");
            Assert.Contains("收获捐赠时额外获得了1爱心", Play.Messages());
            Assert.Equal(11, GameData.Player.Gem);
            GameDefine.ClickGetMoney_GemProb = new[] { 100f, 0f };
            // At the auto level, money rises by 72 to 108 over one cooldown plus half a second,
            // three times the single-tap range. The button's wa child is shown.
            GameData.Player.Click1Level = GameDefine.AutoClickGetMoneyLevel;
            Play.Live(1);
            long money = GameData.Player.Money;
            Play.Run(GameDefine.ClickGetMoney_cooldown + 0.5f);
            Assert.InRange(GameData.Player.Money - money, 72, 108);
            Assert.True(Play.Active("Canvas/UI/mainUI/function/img_back/btns/btn_getmoney/wa"));
        }
        finally
        {
            GameDefine.ClickGetMoney_GemProb = prob;
        }

        // At its auto level the second harvest pays GameConfig.Click2.Wuzi[3] supplies when its
        // timer runs out and restarts the timer.
        GameData.Player.Click2Level = GameDefine.AutoClick2GetMoneyLevel;
        GameData.Player.Click2LeftTime = 1;
        Play.Run(1.1f);
        Assert.Equal(10 + GameConfig.Click2.Wuzi[3], GameData.Player.Wuzi);
        Assert.Equal(GameDefine.ClickGetMoney2_cooldown - 1, GameData.Player.Click2LeftTime);
    }

    [Fact]
    public void TooFewBedsLoseHeartsButNeverBelowZero()
    {
        Play.NewGame();
        float[] prob = GameDefine.ChuangProgressNotFinish_Prob;
        int[] beds = GameDefine.ChuangProgress;
        try
        {
            // With the loss forced, the first day costs nothing. With ChuangProgress {2, 40} on
            // day 9, a gem is lost with a message.
            GameDefine.ChuangProgressNotFinish_Prob = new[] { 100f, 100f };
            Play.Run(1.1f);
            Assert.Equal(10, GameData.Player.Gem);
            GameDefine.ChuangProgress = new[] { 2, 40 };
            GameData.World.Time[0] = 9;
            // Starting from 1 gem, further losses stop at 0 and the label reads 0.
            GameData.Player.Gem = 1;
            Play.Run(1.1f);
            Assert.Contains("因大量病人排队等待无法及时治疗，损失了1爱心，请解锁更多床位接纳更多病人或加快确诊速度。", Play.Messages());
            Play.Live(3);
            Assert.Equal(0, GameData.Player.Gem);
            Assert.Equal("0", Play.Text(Info + "gem/num"));
        }
        finally
        {
            GameDefine.ChuangProgressNotFinish_Prob = prob;
            GameDefine.ChuangProgress = beds;
        }
    }

    [Fact]
    public void FirstEntryOpensIntroAndRenameWithTheClockPaused()
    {
        // A new slot opens the intro and rename windows with the clock stopped.
        Play.Launch();
        Play.Run(3);
        Play.Do("press Game Menu GameStart 0");
        Play.Run(3);
        Assert.True(Play.Active("Canvas/UI/ui_start"));
        Assert.True(Play.Active("Canvas/UI/changename"));
        Assert.False(GameLogic.TimeGo);

        // An empty name shows string 784. A rejected word keeps the default name and clears the
        // field. A valid name goes to the info label and closes the window.
        Logic("ChangeName_Player", Input + "/Text");
        Assert.Contains(LanguageBase.GetString(784), Play.Messages());
        Play.Do("type " + Input + " 笨蛋");
        Logic("ChangeName_Player", Input + "/Text");
        Assert.Contains("词语不适，请重新输入", Play.Messages());
        Assert.Equal("点点医院", GameData.Player.Name);
        Assert.Equal("", Play.Get<InputField>(Input).text);
        Play.Do("type " + Input + " 仁心医院");
        Logic("ChangeName_Player", Input + "/Text");
        Assert.Equal("仁心医院", Play.Text(Info + "img_name/name"));
        Assert.False(Play.Active("Canvas/UI/changename"));

        // After closing the intro, pausing and relaunching, the intro stays closed and the clock
        // runs.
        Play.Do("press Game UI_Start CloseWindow");
        Play.Run(2);
        Play.Do("pause");
        Play.Do("quit");
        Play.Relaunch();
        Play.Run(4);
        Assert.False(Play.Active("Canvas/UI/ui_start"));
        Assert.True(GameLogic.TimeGo);
    }
}
