using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tornado: moves forward until it hits a building, pulls the enemies in its trigger to its
/// centre, and when destroyed lets them go with 100 damage.
/// </summary>
public class TornadeAttract : MonoBehaviour
{
    // Lifetime of a tornado, after which PlayerControler destroys it
    public static float TimeToDestroy = 5.0f;
    [SerializeField]
    private float fSpeed = 10.0f;
    private List<Enemy_Script> trapedEnemy = new List<Enemy_Script>();

    void Start()
    {
        PlayerControler.useSpell = true;
    }

    void Update()
    {
        if (!CollisionTornado.bStopTornado)
            transform.position += transform.forward * fSpeed * Time.deltaTime;
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "Enemy" || col.tag == "Elite")
        {
            Enemy_Script enemy = col.GetComponent<Enemy_Script>();
            if (!trapedEnemy.Contains(enemy))
                trapedEnemy.Add(enemy);
            enemy.attracted = true;

            Vector3 dir = transform.position - col.transform.position;
            dir.y = 0;
            Vector3 velocity = dir.normalized * 1000.0f * Time.deltaTime;
            col.GetComponent<Rigidbody>().velocity = velocity;

            NavMeshAgent agent = col.GetComponent<NavMeshAgent>();
            agent.ResetPath();
            agent.velocity = velocity;
        }
    }

    void OnDestroy()
    {
        foreach (Enemy_Script enemy in trapedEnemy)
        {
            EnemyComponents ec = enemy.GetComponent<EnemyComponents>();
            ec.ILifeActual -= 100;
            enemy.GetComponent<NavMeshAgent>().velocity = Vector3.zero;
            enemy.attracted = false;
            if (ec.ILifeActual <= 0)
                enemy.RagdollHit(Vector3.zero);
        }
        PlayerControler.useSpell = false;
    }
}
