/*
 * Checks the main menu: what a new start shows from saved prefs, switching panels and stepping
 * back, level choice, and saving settings. LevelButton returns child i of MapPanel's first child,
 * so indices start at 0. Level n sits at index n-1, and a saved levels value of 3 leaves index 3
 * open and index 4 locked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Button LevelButton(int i)
    {
        return Session.Get<MainMenu>("MainMenu").MapPanel.transform.GetChild(0).GetChild(i).GetComponent<Button>();
    }

    [Fact]
    public void MenuStartShowsSavedProgressAndSettings()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("levels", 3);
        PlayerPrefs.SetInt("gold", 120);
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("autoaim", 1);
        PlayerPrefs.SetFloat("sensitvity", 0.7f);
        PlayerPrefs.SetInt("toggle", 4);
        PlayerPrefs.SetInt("removeads", 1);
        // keepPrefs carries these values into the new start. music 1 shows musicoFF0 and pauses
        // audio, autoaim 1 shows AutomAim0, and the slider comes back at 0.7.
        Session.New(keepPrefs: true);
        Session.Run("MainMenu TopPanel MainMenuPlay");
        Assert.True(LevelButton(3).interactable);
        Assert.False(LevelButton(4).interactable);
        Assert.Equal("120", Session.Get<Text>("GoldText").text);
        Assert.True(AudioListener.pause);
        Assert.Equal("musicoFF0", Session.Get<MainMenu>("MainMenu").music[0].GetComponent<Image>().sprite.name);
        Assert.Equal("AutomAim0", Session.Get<MainMenu>("MainMenu").AutoAimButton.image.sprite.name);
        Assert.Equal(0.7f, Session.Get<MainMenu>("MainMenu").sensitivity.value);
        // At levels 3 the unlock button is shown, and removeads 1 hides the remove-ads button. At
        // levels 19 the unlock button is gone and index 19 is open.
        Assert.True(Session.Shown("btn_lvl_unlock"));
        Assert.False(Session.Shown("btn_lvl_removeads"));

        PlayerPrefs.SetInt("levels", 19);
        Session.New(keepPrefs: true);
        Session.Run("MainMenu TopPanel MainMenuPlay");
        Assert.False(Session.Shown("btn_lvl_unlock"));
        Assert.True(LevelButton(19).interactable);
    }

    [Fact]
    public void PanelsOpenOneAtATimeAndBackStepsOut()
    {
        // Without MyToggle set, MainMenuPlay still opens newGamPanel and plays the click sound.
        Session.New();
        Session.Run("MainMenu TopPanel MainMenuPlay");
        Assert.True(Session.Shown("newGamPanel"));
        Assert.True(Session.Get<AudioSource>("click").isPlaying);

        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu TopPanel shop");
        Assert.False(Session.Shown("newGamPanel"));
        Assert.True(Session.Shown("shopPanel"));
        Assert.False(Session.Shown("MapPanel"));
        Session.Run("MainMenu TopPanel setting");
        Assert.True(Session.Shown("SettingPanel"));
        Assert.False(Session.Shown("shopPanel"));

        // back steps out one level at a time: from settings to newGamPanel, then to QuitPanel,
        // then to newGamPanel again. After that the toggle pref reads 4.
        Session.Run("MainMenu TopPanel back");
        Assert.True(Session.Shown("newGamPanel"));
        Assert.False(Session.Shown("LevelPanel"));
        Session.Run("MainMenu TopPanel back");
        Assert.True(Session.Shown("QuitPanel"));
        Session.Run("MainMenu TopPanel back");
        Assert.True(Session.Shown("newGamPanel"));
        Assert.Equal(4, PlayerPrefs.GetInt("toggle"));
    }

    [Fact]
    public void LevelChoiceMovesTheHighlightAndPlayNeedsAChoice()
    {
        Session.New();
        // play with no level chosen leaves scene 1, the menu scene, loaded.
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu TopPanel play");
        Assert.Equal(1, Application.loadedLevel);

        // Choosing 2 and then 3 moves the highlight. Index 1 returns to its plain sprite and index
        // 2 takes the select sprite.
        Session.Run("MainMenu levelSelection 2", "MainMenu levelSelection 3");
        Assert.Equal("level2", LevelButton(1).image.sprite.name);
        Assert.Equal("levelSelect2", LevelButton(2).image.sprite.name);
        // With a level and an enemy count chosen, play loads scene 2 and keeps both values in
        // MainMenu's static fields. Session.New resets those fields on every start.
        Session.Run("MainMenu TotalEnemies 4", "MainMenu TopPanel play");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(3, MainMenu.CurrentLevel);
        Assert.Equal(4, MainMenu.CurrentEnemies);
    }

    [Fact]
    public void SettingsAreSavedAndShownOnTheNextStart()
    {
        Session.New();
        // music and autoaim each go from empty prefs to 1. The slider value is saved when
        // sensitvityValueChanged runs after it is set.
        Session.Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu TopPanel setting",
            "MainMenu TopPanel music", "MainMenu TopPanel autoaim", "set sensitivity 0.4", "MainMenu sensitvityValueChanged");
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("autoaim"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("sensitvity"));

        // A keepPrefs start shows the saved settings again: the music sprite at index 1 and the
        // slider at 0.4.
        Session.New(keepPrefs: true);
        Session.Run("MainMenu TopPanel setting");
        Assert.Equal("musicoFF1", Session.Get<MainMenu>("MainMenu").music[1].GetComponent<Image>().sprite.name);
        Assert.Equal(0.4f, Session.Get<MainMenu>("MainMenu").sensitivity.value);
    }
}
