/*
 * Drives the menu scene (1) and the game scene (2) through Menu, UI_Save and GameLogic presses.
 * The tests check scene switches against the loading time, slot deletion by repeated taps, and the
 * save window's rows. Helpers build a save row's path, return to the menu and wait out the loading
 * time, format the taps-left text from string 719, and read the newest message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    const string Grid = "Canvas/UI/ui_save/window/scroll/grid";

    static string Row(int slot)
    {
        // Rows are the grid's clones, addressed by slot index.
        return Grid + "/child(Clone)[" + slot + "]";
    }

    /// <summary>From the game back to the menu, once the loading time is over.</summary>
    static void BackToMenu()
    {
        Play.Do("press Game GameLogic EnterMenu");
        // Half a second past loadingTime, so the menu scene is active.
        Play.Run(GameDefine.loadingTime + 0.5f);
    }

    static string TapsLeft(int taps)
    {
        return string.Format(LanguageBase.GetString(719), taps);
    }

    /// <summary>The newest message on the menu (it has no tips).</summary>
    static string LastMessage()
    {
        Transform messages = Commands.Find("Canvas/UI/msg");
        // The newest message is the container's last child.
        return messages.GetChild(messages.childCount - 1).Find("msg").GetComponent<Text>().text;
    }

    [Fact]
    public void NewGameShowsTheEffectsThenTheGameAndAUsedSlotIsContinuedFromTheMenu()
    {
        Play.Launch();
        Play.Run(3);
        // Reloading passes through scene 0 before returning to scene 1. Without a used slot, only
        // the start button shows.
        Play.Do("press Game Menu ReloadScene");
        Play.Run(0.1f);
        Assert.Equal(0, Host.ActiveScene);
        Play.Run(3);
        Assert.Equal(1, Host.ActiveScene);
        Assert.True(Play.Active("Canvas/UI/btn_start"));
        Assert.False(Play.Active("Canvas/UI/btn_save"));

        // Starting slot 1 stores it at once and turns on both camera effects. The game scene loads
        // between 1.8 and 2.2 seconds later.
        Play.Do("press Game Menu GameStart 1");
        Assert.Equal("1", PlayerPrefs.GetString("SaveIndex"));
        Assert.True(Play.Get<WaterWaveScript>("UI Camera").enabled);
        Assert.True(Play.Get<BlurScript>("UI Camera").enabled);
        Assert.False(Play.Active("Canvas/UI/btn_start"));
        Play.Run(1.8f);
        Assert.Equal(1, Host.ActiveScene);
        Play.Run(0.4f);
        Assert.Equal(2, Host.ActiveScene);

        Play.Do("press Game UI_Start CloseWindow");
        BackToMenu();
        // With a used slot the menu shows the save button instead.
        Assert.True(Play.Active("Canvas/UI/btn_save"));
        Assert.False(Play.Active("Canvas/UI/btn_start"));
        Play.Do("press Game UI_Save OpenWindow");
        Play.Do("press Game Menu GameStartBySaveIndex " + Row(1));
        Assert.True(Play.Active("Canvas/UI/loading"));
        // Loading from a row also waits the loading time: scene 1 at 0.2 s before it, scene 2 at
        // 0.2 s after.
        Play.Run(GameDefine.loadingTime - 0.2f);
        Assert.Equal(1, Host.ActiveScene);
        Play.Run(0.4f);
        Assert.Equal(2, Host.ActiveScene);
        Assert.Equal("1", GameData.SaveIndex);
    }

    [Fact]
    public void DeletingASlotTakesSixTapsOnItThenStartsANewGameThere()
    {
        Play.NewGame(1);
        GameData.Player.Name = "仁心医院";
        GameData.World.Time = new[] { 5, 3 };
        BackToMenu();
        Play.Do("press Game UI_Save OpenWindow");

        // Two taps on row 1 leave 4. A tap on row 0 restarts the count at 5 for that row, so row 1
        // then needs six fresh taps.
        Play.Do("press Game Menu Click_DeleteSave " + Row(1));
        Play.Do("press Game Menu Click_DeleteSave " + Row(1));
        Assert.Equal(TapsLeft(4), LastMessage());
        Play.Do("press Game Menu Click_DeleteSave " + Row(0));
        Assert.Equal(TapsLeft(5), LastMessage());
        for (int tap = 1; tap < 6; tap++)
        {
            Play.Do("press Game Menu Click_DeleteSave " + Row(1));
        }
        Assert.Equal(TapsLeft(1), LastMessage());
        Assert.Equal("yes", PlayerPrefs.GetString("SaveIndex-1"));

        // The sixth tap clears the slot, closes the window and starts a fresh game there, with the
        // default name on day 1.
        Play.Do("press Game Menu Click_DeleteSave " + Row(1));
        Assert.Equal("no", PlayerPrefs.GetString("SaveIndex-1"));
        Assert.False(Play.Active("Canvas/UI/ui_save"));
        Assert.True(Play.Get<WaterWaveScript>("UI Camera").enabled);
        Play.Run(2.5f);
        Assert.Equal(2, Host.ActiveScene);
        Assert.Equal("1", GameData.SaveIndex);
        Assert.Equal("点点医院", GameData.Player.Name);
        Assert.Equal(1, GameData.World.Time[0]);
    }

    [Fact]
    public void SaveWindowShowsEachUsedSlotFromItsSaveAndNewGameForTheOthers()
    {
        Play.NewGame(2);
        GameData.Player.Name = "仁心医院";
        GameData.World.Time = new[] { 4, 10 };
        GameData.Player.ZhiyuNum = 7;
        GameData.Player.SiwangNum = 3;
        BackToMenu();
        Assert.True(Play.Active("Canvas/UI/btn_save"));

        Play.Do("press Game UI_Save OpenWindow");
        // Used slot 2 shows its name, the day from Time[0], cures, deaths and the delete button.
        // The empty slots show only the new-game text.
        Assert.Equal("仁心医院", Play.Text(Row(2) + "/name"));
        Assert.Equal("第4天", Play.Text(Row(2) + "/time"));
        Assert.Equal("7", Play.Text(Row(2) + "/cure/num"));
        Assert.Equal("3", Play.Text(Row(2) + "/death/num"));
        Assert.True(Play.Active(Row(2) + "/btn_delete"));
        foreach (int slot in new[] { 0, 1 })
        {
            Assert.Equal("新游戏", Play.Text(Row(slot) + "/name"));
            Assert.False(Play.Active(Row(slot) + "/cure"));
            Assert.False(Play.Active(Row(slot) + "/death"));
            Assert.False(Play.Active(Row(slot) + "/btn_delete"));
        }

        Play.Do("press Game UI_Save CloseWindow");
        Play.Run(0.1f);
        // Closing removes the clones, leaving only the child named child.
        Transform grid = Commands.Find(Grid);
        Assert.Equal(1, grid.childCount);
        Assert.Equal("child", grid.GetChild(0).name);
    }

    [Fact]
    public void EnterMenuSavesPausesTheClockAndShowsLoadingUntilTheMenu()
    {
        Play.NewGame();
        Play.Run(1);
        Assert.True(GameLogic.TimeGo);
        GameData.Player.Money = 4321;

        Play.Do("press Game GameLogic EnterMenu");
        // EnterMenu saves slot 0 and stops the clock at once, then switches scenes after
        // loadingTime.
        Assert.Equal("4321", PlayerPrefs.GetString("save0Money"));
        Assert.False(GameLogic.TimeGo);
        Assert.True(Play.Active("Canvas/UI/loading"));
        Play.Run(GameDefine.loadingTime - 0.2f);
        Assert.Equal(2, Host.ActiveScene);
        Play.Run(0.4f);
        Assert.Equal(1, Host.ActiveScene);
    }
}
