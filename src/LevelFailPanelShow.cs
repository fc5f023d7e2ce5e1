using UnityEngine;

public class LevelFailPanelShow : MonoBehaviour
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
        print("失败");
        // The failure is counted even when ads are off; only the ads depend on Switch.
        GamePlayDesign._Instance.AddFail();
        if (UIData._Instance.Switch == 1)
        {
            UIData._Instance.ShowAD100();
            UIData._Instance.BigNT();
           
        }
    }
}
