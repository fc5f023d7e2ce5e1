/*
 * Checks small timed helpers: the delayed close button on the reward panel, a hint that hides
 * itself, the Effect object that disappears after a minute, the Space/P history kept in
 * PlayerPrefs, and the fade of the touch buttons. Each timing test asserts on both sides of a
 * bound, such as hidden at 1.4 s and shown at 1.6 s, which places the delay between the two.
 */
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void CloseButtonWaitsAndHintHidesItself()
    {
        Session.New();
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "wait 1.4");
        Assert.False(Session.Shown("LoadRwardClose"));
        Session.Run("wait 0.2");
        Assert.True(Session.Shown("LoadRwardClose"));

        // Reopening the panel after G keeps the close button hidden for at least 2 s. It is shown
        // 1.6 s after CloseVideoMusic.
        Session.Run("LoadRward SetActive false", "key G", "LoadRward SetActive true", "wait 2");
        Assert.False(Session.Shown("LoadRwardClose"));
        Session.Run("UIData CloseVideoMusic", "wait 1.6");
        Assert.True(Session.Shown("LoadRwardClose"));

        Session.Run("MainMenu TopPanel shop", "NotEnoughCoins SetActive true", "wait 1.9");
        Assert.True(Session.Shown("NotEnoughCoins"));
        Session.Run("wait 0.2");
        Assert.False(Session.Shown("NotEnoughCoins"));
    }

    [Fact]
    public void EffectIsGoneSixtySecondsAfterTheLevelStarts()
    {
        Session.Level(2, 1);
        Session.Run("wait 59.9");
        Assert.True(Session.Shown("Effect"));
        Session.Run("wait 0.2");
        Assert.DoesNotContain(Engine.objects, o => o.name == "Effect");
    }

    [Fact]
    public void SpaceSavesNumberedHistoryAndPPrintsIt()
    {
        Session.New();
        // Two Space presses number the saves 1 and 2. PlayNumber ends at 2, and each entry's keys
        // carry its number as a suffix, such as ScoreNum2, NowWave2 and CoinNum1.
        string printed = Session.Run("key Space", "key Space", "key P");
        Assert.Equal(2, PlayerPrefs.GetInt("PlayNumber"));
        Assert.Equal(2, PlayerPrefs.GetInt("ScoreNum2"));
        Assert.Equal(2, PlayerPrefs.GetInt("NowWave2"));
        Assert.Equal(1, PlayerPrefs.GetInt("CoinNum1"));
        Assert.NotEqual("", PlayerPrefs.GetString("NowTime2"));
        Assert.Contains("序号 1", printed);
        Assert.Contains("序号 2", printed);
    }

    [Fact]
    public void TouchButtonsStartAtTheirAlphaAndFade()
    {
        Session.Level(2, 1);
        // Starting alphas in this order are Attack 0, Jump 1, Reload 0, Zoom 0, Run 1. ShowControl
        // fades Attack to between 0.2 and 0.8 at 0.2 s and to 1 by 0.6 s. HideControl brings it
        // back to 0 within 0.6 s.
        float[] alphas = System.Array.ConvertAll(new[] { "AttackButton", "JumpButton", "ReloadButton", "ZoomButton", "RunButton" },
            n => GameObject.Find(n).GetComponentInChildren<UISprite>().color.a);
        Assert.Equal(new float[] { 0, 1, 0, 0, 1 }, alphas);

        UISprite attack = GameObject.Find("AttackButton").GetComponentInChildren<UISprite>();
        Session.Run("HUD ShowControl AttackButton", "wait 0.2");
        Assert.InRange(attack.color.a, 0.2f, 0.8f);
        Session.Run("wait 0.4");
        Assert.Equal(1, attack.color.a);
        Session.Run("HUD HideControl AttackButton", "wait 0.6");
        Assert.Equal(0, attack.color.a);
    }
}
