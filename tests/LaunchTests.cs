/*
 * Checks what launches and saves leave behind: the PlayerPrefs keys on first launch, the slot
 * reopened on a later launch, a Save and Load round trip, and the save button's write.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchSeedsSettingsAndOpensMenuLaterLaunchOpensLastSlot()
    {
        Play.Launch();
        Play.Run(3);
        // The first launch lands on scene 1, seeds three settings as yes and marks slots 0 to 2 as
        // no.
        Assert.Equal(1, Host.ActiveScene);
        foreach (string key in new[] { "SoundOn", "MusicOn", "AutoSaveOn" })
        {
            Assert.Equal("yes", PlayerPrefs.GetString(key));
        }
        Assert.All(Enumerable.Range(0, 3), i => Assert.Equal("no", PlayerPrefs.GetString("SaveIndex-" + i)));

        // After a game starts in slot 1, a relaunch goes straight to scene 2 with that slot.
        Play.Do("press Game Menu GameStart 1");
        Play.Run(3);
        Play.Do("quit");
        Play.Relaunch();
        Play.Run(3);
        Assert.Equal(2, Host.ActiveScene);
        Assert.Equal("1", GameData.SaveIndex);
    }

    [Fact]
    public void SaveAndLoadGiveBackTheSameGame()
    {
        Play.NewGame();
        GameData.Player.Money = 4321;
        GameData.World.Time = new[] { 3, 17 };
        GameData.Player.Goal[2] = 1;
        GameData.Yiyuan.JiesuoState[5] = 1;
        GameData.Save();
        // InitData runs between Save and Load, so matching values can only come from the load;
        // IconId keeps 32 entries.
        GameData.InitData();
        GameData.Load();
        Assert.Equal(4321, GameData.Player.Money);
        Assert.Equal(new[] { 3, 17 }, GameData.World.Time);
        Assert.Equal(1, GameData.Player.Goal[2]);
        Assert.Equal(1, GameData.Yiyuan.JiesuoState[5]);
        Assert.Equal(32, GameData.Yiyuan.IconId.Count);
    }

    [Fact]
    public void ChosenSlotIsSavedOnPauseAndFoundOnTheNextLaunch()
    {
        Play.NewGame(2);
        Assert.Equal("yes", PlayerPrefs.GetString("SaveIndex-2"));
        Play.Do("type Canvas/UI/changename/input 仁心医院");
        Play.Do("press Game GameLogic ChangeName_Player Canvas/UI/changename/input/Text");
        Play.Run(10);
        int day = GameData.World.Time[1];
        // Pausing stores LeaveGame_Time. After relaunch, slot 2, its name and a tick within 2 of
        // the paused one come back.
        Play.Do("pause");
        Assert.NotEqual("", PlayerPrefs.GetString("LeaveGame_Time"));
        Play.Do("quit");

        Play.Relaunch();
        Play.Run(4);
        Assert.Equal("2", GameData.SaveIndex);
        Assert.Equal("仁心医院", Play.Text("Canvas/UI/information/img_back/img_name/name"));
        Assert.InRange(GameData.World.Time[1], day, day + 2);
    }

    [Fact]
    public void SaveButtonWritesTheSlotWithItsMessage()
    {
        Play.NewGame();
        GameData.Player.Money = 777;
        Play.Do("press Game GameData SaveGame");
        Assert.Contains(LanguageBase.GetString(810), Play.Messages());
        // Slot 0 is written under keys with the save0 prefix.
        Assert.Equal("777", PlayerPrefs.GetString("save0Money"));
    }
}
