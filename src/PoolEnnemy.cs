using UnityEngine;

/// <summary>
/// Each activation resets the body to the origin at rest and schedules its return to the pool after
/// three seconds; a deactivation cancels it.
/// </summary>
public class PoolEnnemy : MonoBehaviour
{
    private void OnEnable()
    {
        this.GetComponent<Rigidbody>().velocity = Vector3.zero;
        this.transform.position = Vector3.zero;
        Invoke("DisableMachin", 3);
    }

    private void OnDisable()
    {
        CancelInvoke("DisableMachin");
    }

    private void DisableMachin()
    {
        // Returns the object to the Pool that made it, which deactivates it.
        this.GetComponent<PooledObject>().Death();
    }
}
