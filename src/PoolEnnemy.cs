using UnityEngine;

/// <summary>
/// Each activation resets the body to the origin at rest and schedules self-deactivation after
/// three seconds.
/// </summary>
public class PoolEnnemy : MonoBehaviour
{
    private void OnEnable()
    {
        this.GetComponent<Rigidbody>().velocity = Vector3.zero;
        this.transform.position = Vector3.zero;
        Invoke("DisableMachin", 3);
    }

    private void DisableMachin()
    {
        // This only deactivates the object; it does not return it to a Pool.
        this.gameObject.SetActive(false);
    }
}
