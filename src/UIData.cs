/*
 * Keeps one persistent UI object alive across scenes and links it to the Android activity. Awake
 * records the day, keeps the first instance's DontDestroyObject and destroys that object in later
 * copies, then caches the activity in the static s_jo. Outgoing calls invoke static Java methods
 * by name to show ads, videos and NT views or to quit. Public entry points such as SwitchPay and
 * the Call methods set the ad switch and pass rewards on to StrategyUI, GamePlayDesign and
 * vp_FPPlayerDamageHandler.
 */
using System;
using UnityEngine;


public class UIData : MonoBehaviour
{
    public static UIData _Instance = null;
    public GameObject DontDestroyObject;
    static bool isExist = false;
    /// <summary>
    /// Switch gates the ad calls in the panel scripts, which act only when it is 1. It starts at 0
    /// and changes only through SwitchPay.
    /// </summary>
    public int Switch = 0;
    public static AndroidJavaObject s_jo;
    public GameObject exitMessage;
    GameObject Exit;
    public bool TryBool = false;
    public int TryPistol = 0;
    public int TryRifle = 0;
    public int TryShotgun = 0;
    void Awake()
    {
        //判断是不是新的一天
        if (isNewDay())
        {
            print("新的一天");
            // Setting LoadRward to 1 reopens the daily reward that StrategyUI marks as claimed
            // with 2.
            PlayerPrefs.SetInt("LoadRward", 1);
        }
        if (!isExist)
        {
            // Only the kept UIData is _Instance: the copies that later scenes bring are destroyed.
            _Instance = this;
            DontDestroyOnLoad(DontDestroyObject);
            print("不销毁这个物体");
            isExist = true;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the rest of Awake, including
            // AndroidSingle, still runs for this copy.
            Destroy(DontDestroyObject);
            print("删除了不销毁的物体");
        }
        AndroidSingle();
        print("awake");
    }


    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // A null result leaves s_jo null, so the next AndroidSingle call tries the lookup
            // again.
            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }
    }
    public void ShowAd()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("TableScreenAd");
        Debug.Log("显示广告0");
    }

    public void ShowVideo(string str)
    {
        Debug.Log("开始调用安卓");
        // str is passed on unchanged as the Java argument. StrategyUI passes "1" for the daily
        // reward and "3" for free coins.
        s_jo.CallStatic("ShowVideo",str);
        Debug.Log("显示是视频");
    }

    public void ShowNT()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("ShowNT");
        Debug.Log("显示内推");
    }

    public void CloseNT()//隐藏内推
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("CloseNT");
        Debug.Log("隐藏内推");
    }
    public void BigNT()
    {
        if(Probability(30))
        {
            Debug.Log("开始调用安卓");
            s_jo.CallStatic("BigNT");
            Debug.Log("隐藏内推");
        }
        
    }

    public void SwitchPay(string b)
    {
        // int.Parse throws on text that is not an integer, which leaves Switch unchanged.
        Switch = int.Parse(b);
        Debug.Log("==========java调用Unity+++++++++==call set ad switchUnity"+b);
    }
    public void UnityStar()
    {
        s_jo.CallStatic("JavaStar");
        Debug.Log("==========调用java+++++++++==JavaStar");
    }
    //判断是不是新的一天
    public static bool isNewDay()
    {
        // Today's long date string is searched for in the slash-joined list of every day seen so
        // far. On a first run, AllDay is empty, so the search misses, AllDay becomes "/" followed
        // by today's date, and the method returns true. A second call on the same day then returns
        // false.
        if (!PlayerPrefs.GetString("AllDay").Contains(System.DateTime.Now.ToLongDateString()))
        {
            PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay") + '/' + System.DateTime.Now.ToLongDateString());
            return true;
        }
        else
        {
            return false;
        }
    }
    public void QuitGame()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("QuitGame");
        Debug.Log("退出游戏");
    }

    void Update()
    {

        // Unity reports the Android back key as Escape, so pressing back also quits through the
        // Java side.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitGame();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 200);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
           ShowVideoMusic();
            Time.timeScale = 0;
            print("ggggggggggg");
        }
    }

    public void AddCoin(int num)
    {
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + num);
    }
    //百分百概率展示广告
    public void ShowAD100()
    { if(Probability(100))
        { ShowAd(); }
      
    }
    /// <summary>
    /// x is 1..100 inclusive. With percent 30, x values 1..30 pass, a 30% chance. A percent
    /// of 100 or more always passes, and 0 never does.
    /// </summary>
    public bool Probability(int percent)
    {
        int x = UnityEngine.Random.Range(1, 101);
        print("Probability" + x);
        if (x <= percent)
        { return true; }
        else { return false; }
    }
    public void ShowVideoMusic()
    {
        // Audio is paused only when the music setting is 0, but timeScale is set to zero either
        // way. CloseVideoMusic undoes both under the same check.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            AudioListener.pause = true ;
        }
        Time.timeScale = 0;
        if (GamePlayDesign._Instance!=null)
        {
            GamePlayDesign._Instance.Time0();
        }
       
    }
    public void CloseVideoMusic()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            AudioListener.pause = false;
        }
        Time.timeScale = 1;
        if (GamePlayDesign._Instance != null)
        {
            GamePlayDesign._Instance.Time1();
        }
        
    }
    public void CallLoadAwardSucceed()
    {
        // Runs with no checks, so StrategyUI's Awake must already have set its _Instance.
        StrategyUI._Instance.LoadAwardSucceed();
    }
    public void CallLoadAwardDef()
    {
        StrategyUI._Instance.LoadAwardFoBtn();
    }
    public void CallTry()
    {
        TryBool = true;
    }
    public void CallFreeCoin()
    {
        StrategyUI._Instance.CallFreeCoin();
    }
    public void CallWinAdd()
    {
        GamePlayDesign._Instance.WinAddCoin();
    }
    public void AddHP()
    {
        vp_FPPlayerDamageHandler._Instance.AddHP();
    }

}
