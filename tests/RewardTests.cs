/*
 * Checks the menu's reward flows and ad calls by reading the text Session.Run returns. A video
 * request prints an "Android: ShowVideo n" line and pays nothing; gold comes when the matching
 * UIData callback command runs. The tests cover the daily reward, free coins, which ad calls print
 * for each Switch value, and Probability at its bounds.
 */
using UnityEngine;
using Xunit;

public class RewardTests
{
    [Fact]
    public void DailyRewardComesOnceADay()
    {
        Session.New();
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay");
        Assert.True(Session.Shown("LoadRward"));
        // The free choice pays 500 and marks the day. A second keepPrefs start then hides the
        // panel, and the LoadRward pref reads 2.
        Session.Run("StrategyUI LoadAwardFoBtn");
        Assert.Equal(500, PlayerPrefs.GetInt("gold"));
        Assert.True(Session.Shown("CallLoadAward500"));
        Assert.False(Session.Shown("LoadRward"));

        Session.New(keepPrefs: true);
        Session.Run("MainMenu TopPanel MainMenuPlay");
        Assert.False(Session.Shown("LoadRward"));
        Assert.Equal(2, PlayerPrefs.GetInt("LoadRward"));

        Session.New();
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay");
        // The video choice pays 1000, twice the free choice, once CallLoadAwardSucceed answers.
        Assert.Contains("Android: ShowVideo 1", Session.Run("StrategyUI LoadAwardShiBtn"));
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Session.Run("UIData CallLoadAwardSucceed");
        Assert.Equal(1000, PlayerPrefs.GetInt("gold"));
        Assert.False(Session.Shown("LoadRward"));
        Assert.Equal(2, PlayerPrefs.GetInt("LoadRward"));
    }

    [Fact]
    public void FreeCoinsPayEachTimeTheVideoAnswers()
    {
        Session.New();
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu TopPanel shop", "NotEnoughCoins SetActive true");
        Assert.True(Session.Shown("FreeCoin"));
        Assert.Contains("Android: ShowVideo 3", Session.Run("StrategyUI FreeCoinShiBtn"));
        // Each CallFreeCoin pays 500. The first also shows CallFreeCoin500 and hides FreeCoin, and
        // the second still brings gold to 1000.
        Session.Run("UIData CallFreeCoin");
        Assert.True(Session.Shown("CallFreeCoin500"));
        Assert.False(Session.Shown("FreeCoin"));
        Session.Run("UIData CallFreeCoin");
        Assert.Equal(1000, PlayerPrefs.GetInt("gold"));
    }

    [Fact]
    public void AdsOnlyWhileSwitchIsOneButThePausePanelAlways()
    {
        Session.New();
        // An argument SwitchPay cannot read leaves Switch at 0. With Switch at 0 the menu prints
        // no Android call, but Pause inside a level still prints TableScreenAd.
        string printed = Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu TopPanel shop",
            "MainMenu TopPanel setting", "UIData SwitchPay abc", "MainMenu TopPanel back");
        Assert.DoesNotContain("Android:", printed);
        Assert.Equal(0, UIData._Instance.Switch);
        Assert.Contains("Android: TableScreenAd", Session.Run("MainMenu levelSelection 1", "MainMenu TopPanel play", "GamePlayDesign Pause"));

        Session.New();
        // With Switch 1, opening the menu prints CloseNT, the shop prints TableScreenAd, and back
        // prints ShowNT twice. Split yields one more piece than there are matches, hence the minus
        // one.
        Session.Run("UIData SwitchPay 1", "set MyToggle true");
        Assert.Contains("Android: CloseNT", Session.Run("MainMenu TopPanel MainMenuPlay"));
        Assert.Contains("Android: TableScreenAd", Session.Run("MainMenu TopPanel shop"));
        printed = Session.Run("MainMenu TopPanel back");
        Assert.Equal(2, printed.Split("Android: ShowNT").Length - 1);
        Assert.Contains("Android: JavaStar", Session.Run("UIData UnityStar"));
        Assert.Contains("Android: QuitGame", Session.Run("key Escape"));
        // CallTry sets TryBool. TableScreenAd is then printed on play, two seconds after a win,
        // and at the shop after home.
        Session.Run("UIData CallTry");
        Assert.True(UIData._Instance.TryBool);
        Session.Run("MainMenu TopPanel MainMenuPlay", "MainMenu levelSelection 1");
        Assert.Contains("Android: TableScreenAd", Session.Run("MainMenu TopPanel play"));
        Assert.Contains("Android: TableScreenAd", Session.Run("GamePlayDesign LevelComplete", "wait 2"));
        Assert.Contains("Android: TableScreenAd", Session.Run("GamePlayDesign Buttons home", "MainMenu TopPanel shop"));
    }

    [Fact]
    public void ProbabilityAtZeroAndAHundred()
    {
        Session.New();
        // Probability(0) must be false and Probability(100) true in every one of the 50 rounds, so
        // a chance-based slip at either bound is likely to show.
        for (int i = 0; i < 50; i++)
        {
            Assert.False(UIData._Instance.Probability(0));
            Assert.True(UIData._Instance.Probability(100));
        }
    }
}
