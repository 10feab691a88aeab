using UnityEngine;

/// <summary>
/// While enabled, moves its object through the waypoints; Progress goes from 0 at the first
/// waypoint to 1 at the last, where it stops.
/// </summary>
public class EscortWalker : MonoBehaviour
{
    [SerializeField]
    private Transform[] waypoints;
    [SerializeField]
    private float fSpeed = 2.0f;
    private int iNextWaypoint;
    private float progress;

    #region Acceseurs
    public float Progress { get { return progress; } }
    #endregion

    public void Restart()
    {
        transform.position = waypoints[0].position;
        iNextWaypoint = 1;
        progress = 0;
    }

    void Update()
    {
        if (iNextWaypoint >= waypoints.Length)
            return;

        transform.position = Vector3.MoveTowards(transform.position, waypoints[iNextWaypoint].position, fSpeed * Time.deltaTime);
        if (transform.position == waypoints[iNextWaypoint].position)
            iNextWaypoint++;

        // Distance walked along the path over its whole length
        float fTotal = 0, fDone = 0;
        for (int i = 1; i < waypoints.Length; i++)
        {
            float fLength = Vector3.Distance(waypoints[i - 1].position, waypoints[i].position);
            fTotal += fLength;
            if (i < iNextWaypoint)
                fDone += fLength;
            else if (i == iNextWaypoint)
                fDone += Vector3.Distance(waypoints[i - 1].position, transform.position);
        }
        progress = fDone / fTotal;
    }
}
