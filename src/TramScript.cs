using UnityEngine;

/// <summary>
/// The tram runs from where it starts to its end point, goes back to its start and stops until
/// TramSpawn restarts it.
/// </summary>
public class TramScript : MonoBehaviour
{
    public bool bStopTram;
    // Seconds the tram waits at its start, read by TramSpawn
    public float TimeToSpawn = 5.0f;
    [SerializeField]
    private float fSpeed = 10.0f;
    [SerializeField]
    private Transform tEnd;
    private Vector3 vStart;

    void Start()
    {
        vStart = transform.position;
    }

    void Update()
    {
        if (bStopTram)
            return;

        transform.position = Vector3.MoveTowards(transform.position, tEnd.position, fSpeed * Time.deltaTime);
        if (transform.position == tEnd.position)
        {
            transform.position = vStart;
            bStopTram = true;
        }
    }
}
