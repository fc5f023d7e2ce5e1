/*
 * Each time this object is enabled, it deactivates itself after two seconds of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tishi : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(HideAfterDelay());
    }
    IEnumerator HideAfterDelay()
    {
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);

    }
}
