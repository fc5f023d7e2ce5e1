/*
 * Activates the assigned AddCoin object whenever this object becomes enabled.
 */
using UnityEngine;
public class NotEnoughCoinsothersAddCoin : MonoBehaviour
{
    public GameObject AddCoin;
    void OnEnable()
    {
        AddCoin.SetActive(true);
    }

}
