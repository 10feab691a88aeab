/*
 * On spawn, collects every enemy overlapping this object's box and marks them slowed through
 * TimeSlow for one second. On destroy, it deals 100 damage to each and ragdolls those at zero or
 * below.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dash : MonoBehaviour
{
    /// <summary>
    /// Static, so all Dash instances add to one list, which OnDestroy clears after dealing damage.
    /// </summary>
    static private List<Enemy_Script> enemys = new List<Enemy_Script>();

    // Use this for initialization
    void Start()
    {
        Collider[] tmpArray = Physics.OverlapBox(transform.position, transform.localScale / 2, transform.rotation);
        for (int i = 0; i < tmpArray.Length; i++)
        {
            if (null != tmpArray[i].GetComponent<Enemy_Script>())
            {
                enemys.Add(tmpArray[i].GetComponent<Enemy_Script>());
            }
        }
        TimeSlow.SlowTime(0.0f, 1, false, enemys);

    }

    private void OnDestroy()
    {

        foreach(Enemy_Script ene in enemys)
        {
            if (ene == null)
                continue;
            EnemyComponents ec = ene.GetComponent<EnemyComponents>();

            ec.ILifeActual -= 100;

            if (ec.ILifeActual <= 0)
            {
                ene.RagdollHit();
            }

        }

        enemys.Clear();
    }
}
