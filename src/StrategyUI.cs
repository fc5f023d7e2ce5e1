/*
 * Holds the daily-reward and free-coin panels and turns their buttons and video results into gold.
 * Video buttons pass an id to UIData.ShowVideo. UIData's Call methods reach LoadAwardSucceed,
 * LoadAwardFoBtn and CallFreeCoin through the static _Instance set in Awake. Claiming the daily
 * reward stores LoadRward as 2, and UIData.Awake sets it back to 1 on a new day.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StrategyUI : MonoBehaviour
{
    public static StrategyUI _Instance;
    public GameObject LoadAward;//每日奖励领取界面
    public GameObject CallLoadAward500;//直接领取500金币界面
    public GameObject FreeCoin;//免费领取500金币界面
    public GameObject CallFreeCoin500;//免费领取500金币界面
    public void Awake()
    {
        _Instance = this;
    }
    //每日奖励 视频1000 直接拿500
    //每日奖励视频按钮
    public void LoadAwardShiBtn()
    {
        UIData._Instance.ShowVideo("1");
    }
    //每日奖励的直接领取按钮
    public void LoadAwardFoBtn()
    {
        
        UIData._Instance.AddCoin(500);//增加500金币
        CallLoadAward500.SetActive(true);
        LoadAward.SetActive(false);
        PlayerPrefs.SetInt("LoadRward", 2);
    }
    //视频飘过 成功后
    public void LoadAwardSucceed()
    {
        UIData._Instance.AddCoin(1000);//增加1000金币
        LoadAward.SetActive(false);
        PlayerPrefs.SetInt("LoadRward", 2);
    }
    //免费拿500金币
    public void FreeCoinShiBtn()
    {
        UIData._Instance.ShowVideo("3");
    }
    public void CallFreeCoin()
    {
        UIData._Instance.AddCoin(500);//增加500金币
        CallFreeCoin500.SetActive(true);
        FreeCoin.SetActive(false);
        
    }
}
