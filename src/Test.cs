/*
 * Provides debug keys for a numbered play-history store in PlayerPrefs: Space appends one entry
 * and P logs the stored entries. PlayNumber holds the count. Entry n is stored under the keys
 * ScoreNum, NowWave, CoinNum and NowTime, each followed by n, with numbering starting at 1.
 */
using UnityEngine;
using AnimationOrTween;
public class Test : MonoBehaviour
{
    int entryValue = 1;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Each press stores one entry whose score, wave and coin fields all hold entryValue.
            SavedPlayerHistiryInfo(entryValue++);
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            int Num = PlayerPrefs.GetInt("PlayNumber");
            Debug.Log("# 获取历史数据 # " + Num + " 条数据");
            for (int i = 1; i <= Num; i++)
                Debug.Log("序号 " + i + "  关卡数：" + PlayerPrefs.GetInt("NowWave" + i) + "获得金币：" + PlayerPrefs.GetInt("CoinNum" + i) + "获得分数：" + PlayerPrefs.GetInt("ScoreNum" + i) + "  " + PlayerPrefs.GetString("NowTime" + i));

            // Reads entry 3 by its key directly, so it logs 0 when fewer than three entries exist.
            Debug.Log("===========获得分数：" + PlayerPrefs.GetInt("ScoreNum3"));
        }

    }
    public void SavedPlayerHistiryInfo(int x)
    {
        // Incrementing first makes numbering start at 1. With no PlayNumber key, GetInt returns 0,
        // so the first entry gets number 1 and is written under ScoreNum1.
        PlayerPrefs.SetInt("PlayNumber", PlayerPrefs.GetInt("PlayNumber") + 1);
        int Num = PlayerPrefs.GetInt("PlayNumber");
        PlayerPrefs.SetInt("ScoreNum" + Num, x);
        PlayerPrefs.SetInt("NowWave" + Num, x);
        PlayerPrefs.SetInt("CoinNum" + Num, x);
        PlayerPrefs.SetString("NowTime" + Num, System.DateTime.Now.ToString());
    }
}
