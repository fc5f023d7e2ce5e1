/*
 * Each time this object is enabled, it hides the Fo object at once and shows it again 1.5 seconds
 * of scaled time later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class DelayFo : MonoBehaviour
{
    public GameObject Fo;
    void OnEnable()
    {
        Fo.SetActive(false);
        StartCoroutine(EnableFo());
    }
    IEnumerator EnableFo()
    {
        yield return new WaitForSeconds(1.5f);
        Fo.SetActive(true);
    }
}
