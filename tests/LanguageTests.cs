/*
 * Switches the language through the language window and checks the strings, title font and money
 * format that follow. The second test sets the Language key directly and checks the overseas money
 * format.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    const string Money = "Canvas/UI/information/img_back/money/num";

    [Fact]
    public void ChoosingTheSecondLanguageTurnsTextsFontAndMoneyToTraditionalChinese()
    {
        Play.Launch();
        Play.Run(4);
        Play.Do("press Game UI_Language OpenWindow");
        // Rows are the window's clones in order; choosing row 1 closes the window and stores
        // Language 1.
        Assert.Equal("简体中文", Play.Text("Canvas/UI/ui_language/window/scroll/grid/child(Clone)[0]/name"));
        Assert.Equal("繁体中文", Play.Text("Canvas/UI/ui_language/window/scroll/grid/child(Clone)[1]/name"));
        Play.Do("press Game UI_Language ChooseLanguage Canvas/UI/ui_language/window/scroll/grid/child(Clone)[1]");
        Assert.False(Play.Active("Canvas/UI/ui_language"));
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.Equal("遊戲已保存", LanguageBase.GetString(810));

        // The title font changes on a later frame, not at once.
        Assert.Same(Resources.Load("font/benmo"), Play.Get<Text>("Canvas/UI/title").font);
        Play.Run(1);
        Assert.Same(Resources.Load("font/fanti"), Play.Get<Text>("Canvas/UI/title").font);

        Play.Do("press Game Menu GameStart 0");
        Play.Run(3);
        Play.Do("press Game UI_Start CloseWindow");
        GameData.Player.Money = 1500000;
        Play.Run(1);
        // 1500000 reads 150萬 and 250000000 reads 2.50億.
        Assert.Equal("150萬", Play.Text(Money));
        GameData.Player.Money = 250000000;
        Play.Run(1);
        Assert.Equal("2.50億", Play.Text(Money));
    }

    [Fact]
    public void OverseasLanguageCountsMoneyInMillionsAndBillions()
    {
        Play.NewGame();
        PlayerPrefs.SetInt("Language", 2);
        Assert.Equal("Game saved", LanguageBase.GetString(810));
        // GetPopularMoneyNumber keeps 999999 as is and turns 3000000000 into 3B; 1500000 shows as
        // 1.50M.
        Assert.Equal("999999", GameTip.GetPopularMoneyNumber("999999"));
        Assert.Equal("3B", GameTip.GetPopularMoneyNumber("3000000000"));
        GameData.Player.Money = 1500000;
        Play.Run(1);
        Assert.Equal("1.50M", Play.Text(Money));
    }
}
