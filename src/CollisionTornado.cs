/*
 * Raises a shared static flag when this trigger touches a Buildings collider; each new instance's
 * Start lowers it again.
 */
using UnityEngine;

public class CollisionTornado : MonoBehaviour
{
    public static bool bStopTornado = false;

    void Start()
    {
        bStopTornado = false;
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Buildings")
        {
            bStopTornado = true;
        }
    }
}
