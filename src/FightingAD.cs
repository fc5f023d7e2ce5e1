using UnityEngine;

public class FightingAD : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        print("战斗界面");
        // Runs on every enable, and the ad shows only while Switch is 1.
        if (UIData._Instance.Switch == 1)
            {
                UIData._Instance.ShowAD100();
        }
    }


}
