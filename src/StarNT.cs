/*
 * On each enable, calls UIData's ShowNT, but only while UIData.Switch equals 1.
 */
using UnityEngine;

public class StarNT : MonoBehaviour
{
    void OnEnable()
    {
        if (UIData._Instance.Switch == 1)
        {
            UIData._Instance.ShowNT();
        }
    }
}
