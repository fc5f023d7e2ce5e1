using UnityEngine;

public class PausePanelShow : MonoBehaviour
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
        print("暂停");
        // Unlike the other panels, this ignores Switch and calls ShowAD100 on every enable.
        UIData._Instance.ShowAD100();
    }
}
