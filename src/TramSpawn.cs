/*
 * While the associated tram is stopped, counts time and clears the tram's stop flag once its
 * TimeToSpawn (read once in Start) has passed. The timer then restarts from zero for the next
 * stop.
 */
using UnityEngine;

public class TramSpawn : MonoBehaviour
{
    [SerializeField]
    private GameObject Tram;

    [SerializeField]
    private GameObject TramEnd;

    [SerializeField] private TramScript TramAssociated;

    private GameObject TempPos;

    private bool bTimeToSpawn;
    private float TimerToSpawn;
    private float TimeToSpawn;


    void Start()
    {
        TimeToSpawn = TramAssociated.TimeToSpawn;
    }

    void Update()
    {
        if (TramAssociated.bStopTram)
        {
            TimerToSpawn += Time.deltaTime;
            if (TimeToSpawn <= TimerToSpawn)
            {
                TimerToSpawn = 0;

                TramAssociated.bStopTram = false;
            }
        }
    }
}
