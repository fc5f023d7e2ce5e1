/*
 * Runs the Unity main menu: it switches menu panels, reads and writes saved settings through
 * PlayerPrefs, and keeps the chosen level and enemy count in static fields. Start restores the
 * saved state: which level buttons can be pressed, the gold, the auto-aim and music sprites, and
 * the sensitivity. If GamePlayDesign reports a completed level, Start reopens the level map.
 * Buttons call TopPanel with a string name that picks one branch, and "play" loads a scene only
 * after levelSelection has run. Update rewrites the gold label every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public GameObject newGamPanel;
    public GameObject LevelPanel;
    public GameObject QuitPanel;
    /// <summary>
    /// Static, so other scripts can read the value after the scene load; Start resets it to 1 each
    /// time the menu opens.
    /// </summary>
    public static int CurrentLevel;
    public static int CurrentMode;
    public static int CurrentEnemies;

    public GameObject MapPanel;
    public GameObject shopPanel;
    public GameObject SettingPanel;
    public GameObject loadingPanel;

    public GameObject[] music;
    /// <summary>
    /// Indexed in step with music, so entry 0 and entry 1 belong to music[0] and music[1]; musicoFF
    /// follows the same order.
    /// </summary>
    public Sprite[] musicoN;
    public Sprite[] musicoFF;
    public static bool isMusic;

    public Sprite[] levelSelect;
    /// <summary>
    /// Holds the unhighlighted sprite of the currently selected level button, so levelSelection can
    /// put it back.
    /// </summary>
    Sprite SpriteTemp;
    public Sprite[] AutomAim;
    public Button AutoAimButton;
    public Slider sensitivity;
    public Text GoldText;

    /// <summary>
    /// Set only by levelSelection, and the "play" branch needs it before it loads a scene.
    /// </summary>
    bool isSelected;
    public GameObject btn_lvl_unlock;
    public GameObject btn_lvl_removeads;
    public GameObject LoadRward;
    public Toggle MyToggle;

    void Start () {
        // Once the saved level index reaches 19 or more, the unlock button is hidden.
        if (PlayerPrefs.GetInt("levels") >= 19)
        {
            btn_lvl_unlock.SetActive(false);
        }

        if (PlayerPrefs.GetInt("removeads") == 1)
        {
            btn_lvl_removeads.SetActive(false);
        }

        isSelected = false;

        Time.timeScale = 1;

        // The bound is inclusive: with "levels" at 2, buttons 0, 1 and 2 can be pressed. The
        // stored value is therefore the index of the last unlocked button.
        for (int i = 0; i <= PlayerPrefs.GetInt("levels"); i++)
        {
            MapPanel.transform.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
        }

        GoldText.text = PlayerPrefs.GetInt("gold").ToString();

        // A stored 0 shows AutomAim[1], and any other value shows AutomAim[0]; the "autoaim"
        // branch uses the same mapping.
        if (PlayerPrefs.GetInt("autoaim") == 0)
        {
            AutoAimButton.image.sprite = AutomAim[1];
        }
        else
        {
            AutoAimButton.image.sprite = AutomAim[0];
        }

        Time.timeScale = 1;

        // Falls back to 1 when no sensitivity has been saved yet.
        sensitivity.value = PlayerPrefs.GetFloat("sensitvity", 1);

        CurrentLevel = 1;
        // CurrentLevel is 1 here, so this caches the sprite of button 0, which the first
        // levelSelection call restores.
        SpriteTemp = MapPanel.transform.GetChild(0).GetChild(0).GetComponent<Button>().image.sprite;

        //musicManager
        if (PlayerPrefs.GetInt("music") == 0)
        {
            music[0].GetComponent<Image>().sprite = musicoN[0];
            music[1].GetComponent<Image>().sprite = musicoN[1];
            AudioListener.pause = false;
            isMusic = true;
        }
        else
        {
            music[0].GetComponent<Image>().sprite = musicoFF[0];
            music[1].GetComponent<Image>().sprite = musicoFF[1];
            AudioListener.pause = true;
            isMusic = false;
        }

        if (GamePlayDesign.isLevelComplete)
        {
            newGamPanel.SetActive(false);
            LevelPanel.SetActive(true);
            shopPanel.SetActive(false);
            MapPanel.SetActive(true);
        }

    }
    void OnEnable()
    {
        // MainMenuPlay stores 4 under "toggle" when the toggle is on, so the toggle comes back
        // checked.
        if (PlayerPrefs.GetInt("toggle") == 4)
        {
            MyToggle.isOn = true;
        }
        else
        {
            MyToggle.isOn = false;
        }
    }
    void Update () {
        GoldUpdate();
    }

    public void showHyzap()
    {
    }

    /// <summary>
    /// An unknown name only plays the click sound.
    /// </summary>
    public void TopPanel(string BtnName)
    {
        // Each call looks up the object named "AudioSource" by name and plays the AudioSource on
        // its second child.
        GameObject.Find("AudioSource").transform.GetChild(1).GetComponent<AudioSource>().Play();
        if (BtnName == "map")
        {
            MapPanel.SetActive(true);
            shopPanel.SetActive(false);
            SettingPanel.SetActive(false);
        }
        else if (BtnName == "shop")
        {
            MapPanel.SetActive(false);
            shopPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }
        else if (BtnName == "setting")
        {
            MapPanel.SetActive(false);
            shopPanel.SetActive(false);
            SettingPanel.SetActive(true);
        }
        else if (BtnName == "play")
        {
            // The first press only brings up the map. A press while the map is visible loads the
            // scene only if a level was picked.
            if (!MapPanel.activeSelf)
            {
                MapPanel.SetActive(true);
                shopPanel.SetActive(false);
                SettingPanel.SetActive(false);
            }
            else
            {
                if (isSelected == true)
                {
                    loadingPanel.SetActive(true);
                    // Loads the scene whose build index follows the current one.
                    SceneManager.LoadScene(Application.loadedLevel + 1);
                }
            }
        }
        else if (BtnName == "MainMenuPlay")
        {
            // The button does nothing while the toggle is off.
            if (MyToggle.isOn == true)
            {
                PlayerPrefs.SetInt("toggle", 4);
                newGamPanel.SetActive(false);
                LevelPanel.SetActive(true);

                if (PlayerPrefs.GetInt("LoadRward", 0) == 1)
                {
                    LoadRward.SetActive(true);
                }
                else
                {
                    LoadRward.SetActive(false);
                }

                print("开始游戏隐藏");
                // A Switch value of 1 calls CloseNT on the shared UIData instance; other values
                // change nothing.
                switch (UIData._Instance.Switch)
                {
                    case 0:

                        break;
                    case 1:
                        UIData._Instance.CloseNT();

                        break;
                    default:
                        break;
                }
            }
        }
        else if (BtnName == "back")
        {
            // Steps back one screen: level panel to new-game panel, new-game panel to quit panel,
            // quit panel back to new-game panel. The UIData check below runs in every case.
            if (LevelPanel.activeSelf)
            {
                LevelPanel.SetActive(false);
                MapPanel.SetActive(true);
                shopPanel.SetActive(false);
                newGamPanel.SetActive(true);
            }
            else if (newGamPanel.activeSelf)
            {
                newGamPanel.SetActive(false);
                QuitPanel.SetActive(true);
            }
            else if (QuitPanel.activeSelf)
            {
                QuitPanel.SetActive(false);
                newGamPanel.SetActive(true);
            }

            print("返回显示");           
            switch (UIData._Instance.Switch)
            {
                case 0:

                    break;
                case 1:
                    UIData._Instance.ShowNT();

                    break;
                default:
                    break;
            }
        }
        else if (BtnName == "music")
        {
            // The saved value is stored the opposite way round: 0 for on and 1 for off, matching
            // what Start reads.
            isMusic = !isMusic;
            if (isMusic)
            {
                music[0].GetComponent<Image>().sprite = musicoN[0];
                music[1].GetComponent<Image>().sprite = musicoN[1];
                PlayerPrefs.SetInt("music", 0);
                AudioListener.pause = false;
            }
            else
            {
                music[0].GetComponent<Image>().sprite = musicoFF[0];
                music[1].GetComponent<Image>().sprite = musicoFF[1];
                PlayerPrefs.SetInt("music", 1);
                AudioListener.pause = true;
            }
        }
        else if (BtnName == "autoaim")
        {
            int data;
            // Any nonzero stored value becomes 0, so the key ends up as 0 or 1.
            if (PlayerPrefs.GetInt("autoaim") == 0)
            {
                data = 1;
            }
            else
            {
                data = 0;
            }
            PlayerPrefs.SetInt("autoaim", data);

            if (data == 0)
            {
                AutoAimButton.image.sprite = AutomAim[1];
            }
            else
            {
                AutoAimButton.image.sprite = AutomAim[0];
            }
        }
    }

    /// <summary>
    /// Kept in a static field so the count outlasts this menu.
    /// </summary>
    public void TotalEnemies(int totalEnemies)
    {
        CurrentEnemies = totalEnemies;
    }

    /// <summary>
    /// levelNum is 1-based. Example: with CurrentLevel 1 and levelNum 3, button 0 gets SpriteTemp
    /// back, SpriteTemp caches the sprite of button 2, and button 2 shows levelSelect[2].
    /// </summary>
    public void levelSelection(int levelNum)
    {
        isSelected = true;
        MapPanel.transform.GetChild(0).GetChild(CurrentLevel - 1).GetComponent<Button>().image.sprite = SpriteTemp;
        CurrentLevel = levelNum;
        SpriteTemp = MapPanel.transform.GetChild(0).GetChild(CurrentLevel - 1).GetComponent<Button>().image.sprite;
        MapPanel.transform.GetChild(0).GetChild(CurrentLevel - 1).GetComponent<Button>().image.sprite = levelSelect[CurrentLevel - 1];
    }

    public void GoldUpdate()
    {
        GoldText.text = PlayerPrefs.GetInt("gold").ToString();
    }

    public void sensitvityValueChanged()
    {
        // Saved under the same key spelling that Start reads.
        PlayerPrefs.SetFloat("sensitvity", sensitivity.value);
        print("tester: " + sensitivity.value);
    }

    public void quit() 
    {
        Application.Quit();
    }
}
