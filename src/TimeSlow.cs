/*
 * Holds one static slow-motion state. SlowTime starts it for a duration and marks the given
 * enemies as slowed. Each frame, the shared timer advances, and with colour swapping on, slowRay
 * ramps up to 80 and back down before the end. Past the duration, the enemys list is unmarked and
 * all state resets.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeSlow : MonoBehaviour
{
    public static List<Enemy_Script> enemys = new List<Enemy_Script>();
    static private bool isTimeSlowed = false;
    static private float timerSlow = 0;
    static private float slowDuration = 10.0f;
    static public float slowRay = 0.0f;

    static public bool IsTimeSlowed
    {
        get
        {
            return isTimeSlowed;
        }

        set
        {
            isTimeSlowed = value;
        }
    }

    static bool bswapColors = true;

    bool isMaxRay;

    float timeForMaxRay;

    // Use this for initialization
    void Start()
    {
        isTimeSlowed = false;
        timerSlow = 0;
        slowRay = 0.0f;
        isMaxRay = false;
        timeForMaxRay = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimeSlowed)
        {
			timerSlow += Time.deltaTime;
            if (bswapColors)
            {
                if (slowRay < 80.0f && !isMaxRay)
                    slowRay += 300.0f * Time.deltaTime;

                // The time taken to reach 80 is stored so the ramp down starts the same span
                // before slowDuration ends. Example: at 300 per second the rise takes about 0.27
                // s, so in a 10 s slow the fall begins near 9.73 s.
                if (slowRay >= 80.0f && !isMaxRay)
                {
                    timeForMaxRay = timerSlow;
                    isMaxRay = true;
                }
                else if (timerSlow >= slowDuration - timeForMaxRay)
                    slowRay -= 300.0f * Time.deltaTime;

            }
        }
        // timerSlow advances only while slowed, so this fires only at the end of an active slow.
        if (timerSlow > slowDuration)
        {
            isTimeSlowed = false;
            foreach(Enemy_Script ene in enemys)
            {
                ene.IsTimeSlowed = false;
            }
            timerSlow = 0;
            slowRay = 0.0f;
            isMaxRay = false;
            timeForMaxRay = 0.0f;
        }


    }

    static public void SlowTime(float TimeScale, float duration, bool swapColors)
    {
        slowDuration = duration;
        timerSlow = 0;
        isTimeSlowed = true;
        bswapColors = swapColors;
        foreach (Enemy_Script ene in enemys)
        {
            ene.IsTimeSlowed = true;
        }
    }

    /// <summary>
    /// This overload marks the passed list rather than enemys, while Update's reset only unmarks
    /// enemys.
    /// </summary>
    static public void SlowTime(float TimeScale, float duration, bool swapColors, List<Enemy_Script> trapedEnemys)
    {
        slowDuration = duration;
        timerSlow = 0;
        isTimeSlowed = true;
        bswapColors = swapColors;
        foreach (Enemy_Script ene in trapedEnemys)
        {
            ene.IsTimeSlowed = true;
        }
    }
}
