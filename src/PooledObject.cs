/*
 * Sends its own game object back to the Pool that assigned it when creating it.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour
{
    public Pool pool;

    public void Death()
    {
        pool.Set(this.gameObject);
    }
}
