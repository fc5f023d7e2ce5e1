using UnityEngine;

public class DeGameobj : MonoBehaviour
{
    void Start()
    {
        // Removes this object 60 seconds after Start, whatever it is doing then.
        Destroy(gameObject, 60);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
