using UnityEngine;

public class LevelCompletePanelShow : MonoBehaviour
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
        print("胜利");
        // The completion is counted even when ads are off; only the ads depend on Switch.
        GamePlayDesign._Instance.AddComplete();
        if(UIData._Instance.Switch == 1)
        {
            UIData._Instance.ShowAD100();
            UIData._Instance.BigNT();

           
        }
        
    }
}
