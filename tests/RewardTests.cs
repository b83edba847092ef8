/*
 * Checks the ad award window, settings, auto-save, the review reward and the follow-code reward,
 * each starting from Play.NewGame. An ad claim depends on three values. ADAward_Time is a UTC
 * stamp that the game clears once the cooldown has passed. ADAward_Count is held against a daily
 * maximum. ADAward_TimeRecord resets the count when its date is earlier than today. Shown checks
 * activeSelf so that objects inside closed windows can be tested. Claim runs the view, close-tips
 * and claim steps that a paid ad needs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests
{
    const string Award = "Canvas/UI/ui_award/window/";
    const string Setting = "Canvas/UI/ui_setting/window/";
    const string Focus = "Canvas/UI/ui_focus/window/";

    [Fact]
    public void WatchingAnAdThenClaimingPaysOnceAndStartsTheCooldown()
    {
        Play.NewGame();
        Play.Do("press Game UI_Award OpenWindow");
        // Opening the award window mutes the background music, and closing it unmutes it again, as
        // checked at the end.
        Assert.True(Play.Get<AudioSource>("BackgroundMusic").mute);
        // The money amount goes through Base.GetAdRewardNum(0), while the other two come straight
        // from the AdRewardNum table.
        Assert.Equal(Base.GetAdRewardNum(0).ToString(), Play.Text(Award + "txt_tip/awards/money/num"));
        Assert.Equal(GameDefine.AdRewardNum[1].ToString(), Play.Text(Award + "txt_tip/awards/wuzi/num"));
        Assert.Equal(GameDefine.AdRewardNum[2].ToString(), Play.Text(Award + "txt_tip/awards/gem/num"));
        Assert.Equal("观看", Play.Text(Award + "btn_view/Text"));
        Assert.False(Play.Active(Award + "btn_get"));

        // ViewAd 0 shows the tips panel. Closing the panel swaps the view button for the claim
        // button.
        Play.Do("press Game Settings ViewAd 0");
        Assert.True(Play.Active(Award + "tips"));
        Play.Do("press Game UI_Award CloseTips");
        Assert.False(Play.Active(Award + "tips"));
        Assert.True(Play.Active(Award + "btn_get"));
        Assert.False(Play.Active(Award + "btn_view"));

        long money = GameData.Player.Money;
        int wuzi = GameData.Player.Wuzi, gem = GameData.Player.Gem;
        Play.Output.Clear();
        // Two claims in a row pay once. Each amount rises by one payment, message 807 appears
        // exactly once, and both counters read 1.
        Play.Do("press Game Settings GetADAward");
        Play.Do("press Game Settings GetADAward");
        Assert.Equal(money + Base.GetAdRewardNum(0), GameData.Player.Money);
        Assert.Equal(wuzi + GameDefine.AdRewardNum[1], GameData.Player.Wuzi);
        Assert.Equal(gem + GameDefine.AdRewardNum[2], GameData.Player.Gem);
        Assert.Single(Play.Messages(), LanguageBase.GetString(807));
        Assert.Equal(1, GameData.Player.ADAward_Count);
        Assert.Equal(1, GameData.Player.ViewADCount);
        // A stamp in ADAward_Time means the cooldown has started.
        Assert.NotEqual("", GameData.Player.ADAward_Time);
        Play.Run(1);
        Assert.Contains(Play.Output, l => l.Contains("127.0.0.1:9"));
        // One second into the cooldown, the countdown on the view button begins with 09:5.
        Assert.StartsWith("请等待 (09:5", Play.Text(Award + "btn_view/Text"));

        Play.Do("press Game UI_Award CloseWindow");
        Assert.False(Play.Get<AudioSource>("BackgroundMusic").mute);
    }

    [Fact]
    public void CooldownDailyCapAndNewDayDecideWhetherAnAdIsShown()
    {
        Play.NewGame();
        // Right after a claim, the cooldown refuses ViewAd 0. Message 806 carries the seconds
        // left, and any value from 590 to 599 is accepted because some time has passed.
        Claim();
        Play.Do("press Game Settings ViewAd 0");
        Assert.False(Shown(Award + "tips"));
        Assert.Contains(Play.Messages(), m => Enumerable.Range(590, 10).Any(s => m == string.Format(LanguageBase.GetString(806), s)));
        Play.Run(1.5f);
        Assert.True(Shown("Canvas/UI/mainUI/btn_award/time"));
        // The main-screen button shows the same countdown while its time label is set active.
        Assert.StartsWith("09:5", Play.Text("Canvas/UI/mainUI/btn_award/time"));
        // No view type but 0 starts an ad.
        GameData.Player.ADAward_Time = "";
        // With the cooldown cleared just above, view type 1 is the only thing left that can keep
        // the tips hidden.
        Play.Do("press Game Settings ViewAd 1");
        Assert.False(Shown(Award + "tips"));

        // Past the cooldown, from the day the award button shows: the button wakes up.
        GameData.World.Time[0] = GameDefine.showAwardShareBtnTime;
        // This stamp is awardTime + 1 seconds old, in the same UTC format, so it has already
        // expired. The next tick clears it, shows the button and sets canget.
        GameData.Player.ADAward_Time = DateTime.UtcNow.AddSeconds(-GameDefine.awardTime - 1).ToString("yyyy-MM-dd HH:mm:ss");
        Play.Run(1.5f);
        Assert.Equal("", GameData.Player.ADAward_Time);
        Assert.True(Play.Active("Canvas/UI/mainUI/btn_award"));
        Assert.False(Shown("Canvas/UI/mainUI/btn_award/time"));
        Assert.True(Play.Get<Animator>("Canvas/UI/mainUI/btn_award").GetBool("canget"));

        // At the daily maximum, canget turns off and ViewAd is refused with message 748.
        GameData.Player.ADAward_Count = GameDefine.MaxGetAwardGemCount_OneDay;
        Play.Run(1.5f);
        Assert.False(Play.Get<Animator>("Canvas/UI/mainUI/btn_award").GetBool("canget"));
        Play.Do("press Game Settings ViewAd 0");
        Assert.Contains(LanguageBase.GetString(748), Play.Messages());
        Assert.False(Shown(Award + "tips"));

        // A record dated yesterday makes the next ViewAd reset the count to 0 and show the ad, so
        // a claim counts 1 again.
        GameData.Player.ADAward_TimeRecord = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
        Play.Do("press Game Settings ViewAd 0");
        Assert.Equal(0, GameData.Player.ADAward_Count);
        Assert.True(Shown(Award + "tips"));
        Play.Do("press Game UI_Award CloseTips");
        Play.Do("press Game Settings GetADAward");
        Assert.Equal(1, GameData.Player.ADAward_Count);
    }

    [Fact]
    public void SettingsToggleSoundMusicAutoSaveAndKeepThemAfterQuit()
    {
        Play.NewGame();
        Play.Output.Clear();
        Play.Do("press Game UI_Setting OpenWindow");
        Assert.True(Play.Active("Canvas/UI/ui_setting"));
        Assert.All(new[] { "tog_music", "tog_sound", "tog_autosave" }, t => Assert.True(Play.Get<Toggle>(Setting + t).isOn));
        Play.Run(1);
        // The test expects a request to ServerUrl within a second of opening the settings.
        Assert.Contains(Play.Output, l => l.Contains("127.0.0.1:9"));

        // Each option is turned off. QuitApp sets Host.QuitRequested, and MusicOn is already "no"
        // in the prefs file on disk.
        Play.Do("press Game Settings MusicOn false");
        Assert.True(Play.Get<AudioSource>("BackgroundMusic").mute);
        Play.Do("press Game Settings SoundOn false");
        Play.Do("press Game Settings AutoSaveOn false");
        Play.Do("press Game Settings ContactUs");
        Assert.Contains(LanguageBase.GetString(809), Play.Messages());
        Play.Do("press Game UI_Setting CloseWindow");
        Play.Do("press Game Settings QuitApp");
        Assert.True(Host.QuitRequested);
        Assert.Contains("\"MusicOn\":\"no\"", File.ReadAllText(PlayerPrefs.FilePath));

        // Relaunch keeps the prefs file but resets the statics. So the muted music and the three
        // toggles being off after 4 s can come only from saved prefs.
        Play.Relaunch();
        Play.Run(4);
        Assert.True(Play.Get<AudioSource>("BackgroundMusic").mute);
        Play.Do("press Game UI_Setting OpenWindow");
        Assert.All(new[] { "tog_music", "tog_sound", "tog_autosave" }, t => Assert.False(Play.Get<Toggle>(Setting + t).isOn));
        // Turning music back on unmutes at once and writes "yes".
        Play.Do("press Game Settings MusicOn true");
        Assert.False(Play.Get<AudioSource>("BackgroundMusic").mute);
        Assert.Equal("yes", PlayerPrefs.GetString("MusicOn"));
    }

    [Fact]
    public void AutoSaveWaitsWhileTheClockIsPausedAndStopsWhenTurnedOff()
    {
        Play.NewGame();
        GameData.Player.Money = 777;
        Play.Do("press Game UI_Award OpenWindow");
        // perAutoSaveTime * perWorldTime + 1 seconds is one save interval plus a second. While the
        // award window is open the clock is paused, and 777 is not saved.
        Play.Run(GameDefine.perAutoSaveTime * GameDefine.perWorldTime + 1);
        Assert.NotEqual("777", PlayerPrefs.GetString("save0Money"));
        Play.Do("press Game UI_Award CloseWindow");
        // Once the window is closed, the same span of lived time saves 777.
        Play.Live(GameDefine.perAutoSaveTime * GameDefine.perWorldTime + 1);
        Assert.Equal("777", PlayerPrefs.GetString("save0Money"));

        // With auto-save off, the later 888 is never written, and 777 stays.
        Play.Do("press Game Settings AutoSaveOn false");
        GameData.Player.Money = 888;
        Play.Live(GameDefine.perAutoSaveTime * GameDefine.perWorldTime + 1);
        Assert.Equal("777", PlayerPrefs.GetString("save0Money"));
    }

    [Fact]
    public void ReviewRewardIsPaidOnceAfterTheReview()
    {
        Play.NewGame();
        Play.Do("press Game UI_Review OpenWindow");
        Assert.Equal(GameDefine.reviewAwardMoney.ToString(), Play.Text("Canvas/UI/ui_review/window/award/num"));
        Assert.True(Play.Active("Canvas/UI/ui_review/window/btn_review"));
        Assert.False(Play.Active("Canvas/UI/ui_review/window/btn_getaward"));

        // ToReview hides the review marker in settings right away. 2.5 s later the window offers
        // the claim button in place of the review button.
        Play.Do("press Game Settings ToReview");
        Assert.False(Shown(Setting + "btns/btn_review/tip"));
        Play.Run(2.5f);
        Assert.False(Play.Active("Canvas/UI/ui_review/window/btn_review"));
        Assert.True(Play.Active("Canvas/UI/ui_review/window/btn_getaward"));

        long money = GameData.Player.Money;
        // A claim pays reviewAwardMoney and closes the window. Reopened, the window hides the
        // award, and a second claim pays nothing.
        Play.Do("press Game Settings GetReviewaward");
        Assert.False(Play.Active("Canvas/UI/ui_review"));
        Play.Do("press Game UI_Review OpenWindow");
        Assert.False(Play.Active("Canvas/UI/ui_review/window/award"));
        Play.Do("press Game Settings GetReviewaward");
        Assert.Equal(money + GameDefine.reviewAwardMoney, GameData.Player.Money);
    }

    [Fact]
    public void FollowCodeRewardNeedsTheRightCodeOnceAndClearsTheMarkers()
    {
        Play.NewGame();
        // Before the review day, resuming leaves the follow button hidden.
        Play.Do("resume");
        Play.Run(1.5f);
        Assert.False(Shown(Setting + "btns/btn_focus"));

        // On day reviewTime[0], resuming shows the follow button with its marker and also marks
        // the main settings button.
        GameData.World.Time[0] = GameDefine.reviewTime[0];
        Play.Do("resume");
        Play.Run(1.5f);
        Assert.True(Shown(Setting + "btns/btn_focus") && Shown(Setting + "btns/btn_focus/tip"));
        Assert.True(Play.Active("Canvas/UI/mainUI/function/img_back/btns/btn_setting/tip"));

        Play.Do("press Game UI_Focus OpenWindow");
        Assert.Equal(GameDefine.focusAwardMoney.ToString(), Play.Text(Focus + "award/num"));
        long money = GameData.Player.Money;
        // A wrong code gives message 771 and no money, and the window stays open.
        Play.Do("type " + Focus + "input 1234");
        Play.Do("press Game UI_Focus GetAward " + Focus + "input/Text");
        Assert.Contains(LanguageBase.GetString(771), Play.Messages());
        Assert.Equal(money, GameData.Player.Money);
        Assert.True(Play.Active("Canvas/UI/ui_focus"));

        // The right code gives message 772, pays focusAwardMoney, closes the window and clears
        // both markers.
        Play.Do("type " + Focus + "input " + GameDefine.focusCode);
        Play.Do("press Game UI_Focus GetAward " + Focus + "input/Text");
        Assert.Contains(LanguageBase.GetString(772), Play.Messages());
        Assert.Equal(money + GameDefine.focusAwardMoney, GameData.Player.Money);
        Assert.False(Play.Active("Canvas/UI/ui_focus"));
        Assert.False(Shown(Setting + "btns/btn_focus/tip"));
        Assert.False(Play.Active("Canvas/UI/mainUI/function/img_back/btns/btn_setting/tip"));

        // Another try after success gives message 770 and pays nothing more.
        Play.Do("press Game UI_Focus GetAward " + Focus + "input/Text");
        Assert.Contains(LanguageBase.GetString(770), Play.Messages());
        Assert.Equal(money + GameDefine.focusAwardMoney, GameData.Player.Money);
    }

    /// <summary>Set active itself, in a window that may be closed.</summary>
    static bool Shown(string path)
    {
        return Play.Get<Transform>(path).gameObject.activeSelf;
    }

    /// <summary>
    /// One full ad claim. It pays only when neither a cooldown nor the daily cap is in force.
    /// </summary>
    static void Claim()
    {
        Play.Do("press Game Settings ViewAd 0");
        Play.Do("press Game UI_Award CloseTips");
        Play.Do("press Game Settings GetADAward");
    }
}
