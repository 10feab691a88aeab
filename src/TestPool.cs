/*
 * Creates a new object holding a Pool and fills it with ten inactive copies of model. Each left
 * click takes one copy out, activated.
 */
using UnityEngine;

public class TestPool : MonoBehaviour
{
    private Pool pool;
    [SerializeField] private GameObject model;

    private void Start()
    {
        GameObject _go = new GameObject("Pool", typeof(Pool));
        this.pool = _go.GetComponent<Pool>();
        this.pool.Init(model, 10);

    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.pool.Get();
        }
    }
}
