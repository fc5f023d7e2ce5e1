/*
 * Checks a level from start to end, entered through the menu commands that Session.Level sends. It
 * covers the spawn point and mission text, prefs applied at start, pause and resume, win and loss
 * rewards with their video bonuses, saved progress, the end-of-level buttons, and the video pause.
 * enemiesTarget holds the enemies still left, and kills pay 10 gold each. For example, 8 enemies
 * with 3 left gives 5 kills and 50 gold, and 6 with 2 left gives 4 kills and 40 gold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelStartsAtItsSpawnPointWithTheSettings()
    {
        // These prefs are written before a keepPrefs start so the level reads them. autoaim 1
        // leaves AssistedTargeting off, music 1 pauses audio, and sensitvity 0.8 becomes look
        // sensitivity (0.8, 0.4), the second axis half of the first.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("autoaim", 1);
        PlayerPrefs.SetFloat("sensitvity", 0.8f);
        PlayerPrefs.SetInt("music", 1);
        Session.Level(3, 5, keepPrefs: true);
        Assert.Equal(200, GameObject.FindGameObjectWithTag("Player").transform.position.x);
        Assert.Equal("5", Session.Get<Text>("enemiesTargetText").text);
        Assert.Equal("MISSION : Kill  5  Enemy(s)", Session.Get<Text>("MissionText").text);
        Assert.True(Session.Shown("Level3"));
        Assert.False(Session.Shown("Level1"));
        Assert.True(Session.Shown("Knob"));
        Assert.False(Session.Get<vp_NGUICrosshair>("AutoAim").AssistedTargeting);
        Assert.Equal(new Vector2(0.8f, 0.4f), Session.Get<vp_UITouchLook>("MousePad").RotationSensitivity);
        Assert.True(AudioListener.pause);

        // The enemy panel is still shown at 4.8 s and gone by 5.1 s.
        Session.Run("wait 4.8");
        Assert.True(Session.Shown("enemyPanal"));
        Session.Run("wait 0.3");
        Assert.False(Session.Shown("enemyPanal"));
    }

    [Fact]
    public void PauseHoldsTimeAndResumeAppliesTheSlider()
    {
        Session.Level(1, 3);
        Session.Run("GamePlayDesign Pause", "wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Session.Shown("PausePanel"));
        // Resume stores the slider value under sensitvity and applies it as (0.6, 0.3), the same
        // halving as at level start.
        Session.Run("set slider 0.6", "GamePlayDesign Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Session.Shown("PausePanel"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("sensitvity"));
        Assert.Equal(new Vector2(0.6f, 0.3f), Session.Get<vp_UITouchLook>("MousePad").RotationSensitivity);
    }

    [Fact]
    public void WonLevelPaysKillsAfterTwoSecondsAndTheVideoDoublesIt()
    {
        // The reward appears between 1.5 s and 2.1 s after LevelComplete, with HUD and panel
        // hidden until then. The levels pref is already 3 at 1.5 s.
        Session.Level(3, 8);
        GamePlayDesign._Instance.enemiesTarget = 3;
        Session.Run("GamePlayDesign LevelComplete", "wait 1.5");
        Assert.False(Session.Shown("HUD"));
        Assert.False(Session.Shown("LevelCompletePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        Session.Run("wait 0.6");
        Assert.Equal("5", Session.Get<Text>("enemyKilledRewardText1").text);
        Assert.Equal("50", Session.Get<Text>("RewardText1").text);
        Assert.Equal(50, PlayerPrefs.GetInt("gold"));

        // AddCinBtn requests video 4 without paying. The CallWinAdd answer doubles gold and the
        // shown reward from 50 to 100 and hides the button.
        Assert.Contains("Android: ShowVideo 4", Session.Run("GamePlayDesign AddCinBtn"));
        Assert.Equal(50, PlayerPrefs.GetInt("gold"));
        Session.Run("UIData CallWinAdd");
        Assert.Equal(100, PlayerPrefs.GetInt("gold"));
        Assert.Equal("100", Session.Get<Text>("RewardText1").text);
        Assert.False(Session.Shown("AddCoinBtnUI"));
    }

    /// <summary>
    /// Winning raises levels to the won level when that is higher, so 2 becomes 3. A higher saved
    /// value is kept: winning level 1 over a saved 3 leaves 3. Winning 21 over 20 still saves 20.
    /// </summary>
    [Theory]
    [InlineData(2, 3, 3)]
    [InlineData(3, 1, 3)]
    [InlineData(20, 21, 20)]
    public void ProgressIsOnlyRaisedAndNeverPastTwenty(int saved, int won, int expected)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("levels", saved);
        Session.Level(won, 1, keepPrefs: true);
        Session.Run("GamePlayDesign LevelComplete");
        Assert.Equal(expected, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void LostLevelPaysKillsAndTheVideoHeals()
    {
        Session.Level(2, 6);
        GamePlayDesign._Instance.enemiesTarget = 2;
        Session.Run("GamePlayDesign LevelFail", "wait 1.9");
        Assert.False(Session.Shown("HUD"));
        Assert.False(Session.Shown("LevelFailPanel"));
        Session.Run("wait 0.2");
        Assert.Equal("4", Session.Get<Text>("enemyKilledRewardText0").text);
        Assert.Equal("40", Session.Get<Text>("RewardText0").text);
        Assert.Equal(40, PlayerPrefs.GetInt("gold"));

        // AddHPBtn requests video 5 and leaves health at 2. The AddHP answer brings health to 10.
        vp_FPPlayerDamageHandler._Instance.CurrentHealth = 2;
        Assert.Contains("Android: ShowVideo 5", Session.Run("GamePlayDesign AddHPBtn"));
        Assert.Equal(2, vp_FPPlayerDamageHandler._Instance.CurrentHealth);
        Session.Run("UIData AddHP");
        Assert.Equal(10, vp_FPPlayerDamageHandler._Instance.CurrentHealth);
    }

    [Fact]
    public void ThePanelShownFirstKeepsTheOtherHidden()
    {
        Session.Level(1, 1);
        // LevelComplete comes first and LevelFail a second later. Three seconds on, the complete
        // panel is shown and the fail panel is not.
        Session.Run("GamePlayDesign LevelComplete", "wait 1", "GamePlayDesign LevelFail", "wait 3");
        Assert.True(Session.Shown("LevelCompletePanel"));
        Assert.False(Session.Shown("LevelFailPanel"));
    }

    [Fact]
    public void LevelButtons()
    {
        Session.Level(2, 1);
        // From empty prefs, autoaim stores 1, shows the AutomAim0 sprite and turns assisted
        // targeting off.
        Session.Run("GamePlayDesign Buttons autoaim");
        Assert.Equal(1, PlayerPrefs.GetInt("autoaim"));
        Assert.Equal("AutomAim0", Session.Get<Image>("AutoAimButton").sprite.name);
        Assert.False(Session.Get<vp_NGUICrosshair>("AutoAim").AssistedTargeting);

        GamePlayDesign first = GamePlayDesign._Instance;
        // retry reloads scene 2 and a new GamePlayDesign instance replaces the old one, so a
        // reference taken before it points at the old instance.
        Session.Run("GamePlayDesign Buttons retry");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotSame(first, GamePlayDesign._Instance);
        Session.Run("GamePlayDesign Buttons home");
        Assert.True(Session.Shown("newGamPanel"));

        Session.Level(2, 1);
        // next, after winning level 2, loads scene 1 straight into the map. There level 3 is open
        // and level 4 is still locked.
        Session.Run("GamePlayDesign LevelComplete", "wait 2", "GamePlayDesign Buttons next");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Session.Shown("newGamPanel"));
        Assert.True(Session.Shown("MapPanel"));
        Assert.True(Session.Get<Button>("Level3").interactable);
        Assert.False(Session.Get<Button>("Level4").interactable);

        Session.Level(1, 1);
        Session.Run("GamePlayDesign quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void VideoStopsSoundAndTimeUntilItCloses()
    {
        Session.Level(1, 1);
        // G pauses audio and sets timeScale to 0. Both stay that way until CloseVideoMusic
        // restores them within a second.
        Session.Run("key G", "wait 1");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Session.Run("UIData CloseVideoMusic", "wait 1");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void KeyQAddsCoins()
    {
        Session.Level(1, 1);
        // From empty prefs, one Q press leaves gold at 200.
        Session.Run("key Q");
        Assert.Equal(200, PlayerPrefs.GetInt("gold"));
    }
}
