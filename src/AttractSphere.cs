/*
 * Runs a five-second pull effect. The sphere scales with a growing distance, which is also pushed
 * to the camera's BlacknWhite component each frame, and any Enemy or Elite inside it is recorded
 * and pulled toward the centre. On destroy, each recorded enemy takes 100 damage. Up to ten of the
 * enemies that this damage kills are ragdolled toward the sphere, and the rest are stopped and
 * released. PlayerControler.useSpell is then cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttractSphere : MonoBehaviour
{
    private float distance;
    private float timer;
    private float timerAttraction;
    List<Enemy_Script> trapedEnemy = new List<Enemy_Script>();
    private bool grow = true;
    private float maxGrow = 30.0f;
    private float minGrow = 0.2f;
    private float attractionTime = 4;

    // Use this for initialization
    void Start()
    {
        distance = 0.0f;
        // Start overrides the field initialiser with false, but distance 0 is below minGrow, so
        // the first Update sets grow to true.
        grow = false;
        maxGrow = 30;
        minGrow = 0.2f;
        timer = 0;
        timerAttraction = 0;
        attractionTime = 4;
        trapedEnemy.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        if (grow == true)
        {
            // Growth is 30 units per second, so passing maxGrow takes about one second; distance
            // never shrinks, so grow then stays false.
            distance += Time.deltaTime * 30;

        }
        else
        {
            if (timerAttraction < attractionTime)
            {
                timerAttraction += Time.deltaTime;
            }
        }
        timer += Time.deltaTime;

        if (distance > maxGrow)
        {
            grow = false;

        }
        else if (distance < minGrow)
        {
            grow = true;
        }

        if (timer > 5)
        {
            Destroy(this.gameObject);
        }

        Camera.main.GetComponent<BlacknWhite>().Distance = distance;
        transform.localScale = new Vector3(distance, distance, distance);
    }
    void OnDestroy()
    {
        Camera.main.GetComponent<BlacknWhite>().AttractSphere = 0;
        int compteur = 0;
        foreach (Enemy_Script col in trapedEnemy)
        {
            EnemyComponents ec = col.GetComponent<EnemyComponents>();

            // The test uses life before the 100 damage, so it picks enemies with under 100 life.
            // Example: 80 gives -20, so that enemy is thrown while compteur is below ten; 150
            // takes the else branch and ends at 50.
            if (compteur < 10 && ec.ILifeActual - 100 < 0)
            {
                Rigidbody r = col.GetComponent<Rigidbody>();
                r.useGravity = true;

                Vector3 force = transform.position - r.transform.position;

                col.RagdollHit(force.normalized, 5);

                ec.ILifeActual -= 100;

                compteur++;
            }
            else
            {
                ec.ILifeActual -= 100;

                NavMeshAgent agent = col.GetComponent<NavMeshAgent>();

                agent.velocity = Vector3.zero;
                col.attracted = false;

                if (ec.ILifeActual <= 0)
                {
                    col.RagdollHit(Vector3.zero);
                }
            }
        }

        PlayerControler.useSpell = false;

    }
    private void OnTriggerStay(Collider Col)
    {
        if (string.Compare(Col.tag, "Enemy") == 0 || string.Compare(Col.tag, "Elite") == 0)
        {
            Enemy_Script tmp = Col.GetComponent<Enemy_Script>();
            // The trigger fires every physics step while an enemy stays inside, so Contains keeps
            // each enemy listed, and damaged, once.
            if (!trapedEnemy.Contains(tmp))
            {
                trapedEnemy.Add(tmp);
            }
            Vector3 dir = transform.position - Col.transform.position;
            Col.GetComponent<Enemy_Script>().attracted = true;
            Col.GetComponent<Enemy_Script>().KnockedBack = false;

            NavMeshAgent agent = Col.GetComponent<NavMeshAgent>();

            Vector3 velocity = agent.velocity;

            dir.y = 0;
            dir.Normalize();
            // Horizontal pull of 1000 times the frame delta, written to both the rigidbody and the
            // agent.
            velocity = dir * 1000.0f * Time.deltaTime;

            Col.GetComponent<Rigidbody>().velocity = velocity;

            agent.destination = -dir * 10;
            agent.ResetPath();
            agent.velocity = velocity;
        }
    }
}
