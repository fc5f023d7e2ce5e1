/*
 * Level controller. Awake places the player at the spawn point for MainMenu.CurrentLevel and sets
 * the kill target. Start restores saved sensitivity, auto-aim and audio choices, enables that
 * level's content and hides the mission panel after 5 seconds. Update forces normal time unless
 * tim_chk is set, which pause and level-end set so their timeScale changes hold. LevelFail and
 * LevelComplete hide the HUD and show their panel after 2 seconds, and the reward methods credit
 * 10 gold per kill to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayDesign : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened controller.
    /// </summary>
    public static GamePlayDesign _Instance;
    public GameObject LevelsToEnable;
    public GameObject Environments;
    public GameObject MousePad;
    public Slider slider;
	public GameObject PausePanel;
	public GameObject LevelFailPanel;
    public GameObject LevelCompletePanel;
    public GameObject Knob;
    public GameObject Guns;
    public GameObject player;
    public GameObject PlayerTransformationPosition;
    public Text enemiesTargetText;
    /// <summary>
    /// Starts at MainMenu.CurrentEnemies; the difference from that count is used as the kill count
    /// in every reward formula.
    /// </summary>
    public int enemiesTarget;
    public Text[] enemyKilledRewardText;
    public Text[] RewardText;
    public GameObject AutoAim;
    public GameObject HUD;
    public Button AutoAimButton;
    /// <summary>
    /// Index 1 is shown while the autoaim pref is 0, which is the assisted-targeting-on state, and
    /// index 0 otherwise.
    /// </summary>
    public Sprite[] AutomAim;
	public static bool isLevelComplete;
	/// <summary>
	/// While false, Update resets timeScale to 1 every frame.
	/// </summary>
	bool tim_chk;
	void Awake()
	{
		Time.timeScale = 1;
        _Instance = this;
		// CurrentLevel is 1-based, e.g. level 3 uses spawn child 2, so the spawn parent needs at
		// least CurrentLevel children.
		player.transform.position = PlayerTransformationPosition.transform.GetChild(MainMenu.CurrentLevel-1).position;
        enemiesTarget = MainMenu.CurrentEnemies;
        enemiesTargetText.text = MainMenu.CurrentEnemies.ToString();
	    isLevelComplete = false;
	}
	void Start ()
	{
        // Fills the Player field, separate from the serialized lowercase player field; fail and
        // complete deactivate this one.
        Player = GameObject.FindGameObjectWithTag("Player");
        print(Time.timeScale);
		tim_chk = false;
		// Defaults to 1 when no sensitivity has been saved; the key spelling must match the one
		// Resume writes.
		slider.value = PlayerPrefs.GetFloat("sensitvity", 1);
        enemyPanal.GetComponentInChildren<Text>().text = "MISSION : Kill  " + MainMenu.CurrentEnemies + "  Enemy(s)";
        Invoke("panal_end", 5);
        // A pref of 0, the default, turns assisted targeting on.
        AutoAim.GetComponent<vp_NGUICrosshair>().AssistedTargeting = PlayerPrefs.GetInt("autoaim", 0) == 0;
		if(PlayerPrefs.GetInt("autoaim")==0){
			
			AutoAimButton.image.sprite=AutomAim[1];
		}
		else{
            
			AutoAimButton.image.sprite=AutomAim[0];
		}
        MousePad.GetComponent<vp_UITouchLook>().RotationSensitivity.x = PlayerPrefs.GetFloat("sensitvity", 1);
        // Vertical turn speed is half the horizontal, e.g. 1 gives 0.5.
        MousePad.GetComponent<vp_UITouchLook>().RotationSensitivity.y = PlayerPrefs.GetFloat("sensitvity", 1) / 2;
        if (MainMenu.isMusic)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        if (MainMenu.CurrentLevel > 0)
        {    
            LevelsToEnable.transform.GetChild(MainMenu.CurrentLevel -1).gameObject.SetActive(true);
        }
		player.SetActive (true);
		Time.timeScale = 1;
        Knob.SetActive(true);

    }
	void Update ()
	{

		if(!tim_chk)
		{
			Time.timeScale=1;
		}

	}

    public void Buttons(string BtnName)
    {
        if (BtnName == "retry")
        {

            // Retry reloads the current scene, while home and next both load scene index 1.
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (BtnName == "home")
        {
            Application.LoadLevel(1);
        }
        else if (BtnName == "next")
        {
            Application.LoadLevel(1);
            
        }
        else if (BtnName == "autoaim")
        {
            // Flips the stored auto-aim value between 0 and 1, then refreshes the button sprite
            // and crosshair to match.
            int autoaimSetting = PlayerPrefs.GetInt("autoaim") == 0 ? 1 : 0;
			PlayerPrefs.SetInt("autoaim", autoaimSetting);
			if(autoaimSetting==0){
            
				AutoAimButton.image.sprite=AutomAim[1];
			}
			else{
            
				AutoAimButton.image.sprite=AutomAim[0];
			}
            AutoAim.GetComponent<vp_NGUICrosshair>().AssistedTargeting = PlayerPrefs.GetInt("autoaim", 0) == 0;

        }
	}
	public void Pause()
	{
		tim_chk = true;
		// tim_chk must be set with this, or Update would restore timeScale 1 on the next frame.
		Time.timeScale = 0;
		PausePanel.SetActive (true);
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
        }
	}
	public void Time0()
	{
		tim_chk = true;
	}
	public void Time1()
	{
		tim_chk = false;
	}
	public void Resume()
	{
		tim_chk = false;
		Time.timeScale = 1;
        // Saves the slider value first, so the sensitivity read back and applied is the new one.
        PlayerPrefs.SetFloat("sensitvity", slider.value);
        MousePad.GetComponent<vp_UITouchLook>().RotationSensitivity.x = PlayerPrefs.GetFloat("sensitvity");
        MousePad.GetComponent<vp_UITouchLook>().RotationSensitivity.y = PlayerPrefs.GetFloat("sensitvity") / 2;
        PausePanel.SetActive (false);
	}
	public void LevelFail()
    {
        HUD.SetActive(false);
		tim_chk = true;
        // Ten gold per kill, e.g. 10 enemies with 4 remaining gives 6 kills and 60 gold.
        int gold_add = (MainMenu.CurrentEnemies - enemiesTarget) * 10;
        enemyKilledRewardText[0].text = (MainMenu.CurrentEnemies - enemiesTarget).ToString("F0");
        RewardText[0].text = gold_add.ToString();
        print("失败加金币");
        Invoke("fail", 2);
	}
    void fail()
    {
        // Each end panel only opens if the other is not already showing, so the first outcome
        // shown keeps the screen.
        if (!LevelCompletePanel.activeSelf)
        {
            LevelFailPanel.SetActive(true);
        }
        Player.SetActive(false);
        if (!failHandled)
        {
            failHandled = true;
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
            }
        }
    }
	public void LevelComplete()
	{
        HUD.SetActive(false);
		tim_chk=true;
		isLevelComplete = true;
		// Only raises the unlocked-level pref and leaves it alone once above 19, e.g. stored 5 on
		// level 7 becomes 7.
		if(PlayerPrefs.GetInt("levels")<=MainMenu.CurrentLevel && PlayerPrefs.GetInt("levels")<= 19)
		{
			PlayerPrefs.SetInt("levels",MainMenu.CurrentLevel);
		}
		
         print("成功加金币");
        
        Invoke("complete", 2);
	}
    /// <summary>
    /// LevelComplete itself credits no gold; this method writes the kill and reward texts and adds
    /// the base reward to stored gold.
    /// </summary>
    public void AddComplete()
    {
        int gold_add = (MainMenu.CurrentEnemies - enemiesTarget) * 10;
        enemyKilledRewardText[1].text = (MainMenu.CurrentEnemies - enemiesTarget).ToString("F0");
        RewardText[1].text =gold_add .ToString();
        int gold = PlayerPrefs.GetInt("gold");
        gold += gold_add;
        PlayerPrefs.SetInt("gold", gold);
    }

	/// <summary>
	/// Keep the one-time branches in fail and complete from running again if those methods run
	/// twice.
	/// </summary>
	bool failHandled=false;
	bool completeHandled=false;
    public GameObject Player;
    public GameObject enemyPanal;
    public GameObject AddCoinBtnUI;

    /// <summary>
    /// Displays double the base reward but adds one more base amount to stored gold, then hides the
    /// button so it is used once.
    /// </summary>
    public void WinAddCoin()
    {
        int gold_add = (MainMenu.CurrentEnemies - enemiesTarget) * 10;
        RewardText[1].text = (gold_add * 2).ToString();
        int gold = PlayerPrefs.GetInt("gold");
        gold += gold_add;
        PlayerPrefs.SetInt("gold", gold);

        AddCoinBtnUI.SetActive(false);
    }
    public void AddCinBtn()
    {
        // Passes an identifier string to the UIData singleton's ShowVideo.
        UIData._Instance.ShowVideo("4");
    }
    public void AddHPBtn()
    {
        UIData._Instance.ShowVideo("5");
    }
    /// <summary>
    /// Fail-side twin of AddComplete, using index 0 of the text arrays.
    /// </summary>
    public void AddFail()
    {
        int gold_add = (MainMenu.CurrentEnemies - enemiesTarget) * 10;
        enemyKilledRewardText[0].text = (MainMenu.CurrentEnemies - enemiesTarget).ToString("F0");
        RewardText[0].text = gold_add.ToString();
        int gold = PlayerPrefs.GetInt("gold");
        gold += gold_add;
        PlayerPrefs.SetInt("gold", gold);
    }
    void complete()
    {
        if (!LevelFailPanel.activeSelf)
        {
            LevelCompletePanel.SetActive(true);
        }
        Player.SetActive(false);
        if (!completeHandled)
        {
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
                
            }
            completeHandled = true;
        }
    }
    public void quit()
    {
        Application.Quit();
    }

    public void panal_end()
    {
        enemyPanal.SetActive(false);
    }
}
