/*
 * A projectile that, on touching the Enemy layer, spawns an explosion at its position, deals 100
 * damage and ragdolls the enemy upward at zero life. It then removes itself and the explosion
 * after the explosion's duration. While it exists, it drives the controller's right motor at full
 * strength every frame, and it stops both motors on destroy.
 */
using UnityEngine;

public class CollisionAmaterasu : MonoBehaviour
{
    private Controler controler;

    [SerializeField]
    private GameObject Explosion;

    private GameObject goExplosion;

    private ParticleSystem Ps;

    private bool bCollision;

    private float timer;

    private float maxTime;

    void Start()
    {
        controler = FindObjectOfType<Controler>();
        Ps = Explosion.GetComponent<ParticleSystem>();
        // The explosion prefab's duration is used by the Update timer and by both timed Destroy
        // calls.
        maxTime = Ps.duration;
    }

    void Update()
    {
        if (bCollision)
        {
            timer += Time.deltaTime;
            if (timer > maxTime)
            {
                timer = 0.0f;
                bCollision = false;
                Destroy(goExplosion);
            }
        }

        // This is reapplied every frame, so the vibration continues for as long as this object
        // exists.
        XInputDotNetPure.GamePad.SetVibration(controler.playerIndex,
                                          0.0f,
                                          1.0f);
    }

    void OnDestroy()
    {
        XInputDotNetPure.GamePad.SetVibration(controler.playerIndex,
                                              0.0f,
                                              0.0f);
    }

    void OnTriggerEnter(Collider other)
    {
        Enemy_Script enemyScript = other.GetComponentInParent<Enemy_Script>();

        if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            goExplosion = Instantiate(Explosion);
            goExplosion.transform.position = transform.position;
            goExplosion.GetComponent<ParticleSystem>().Play();
            // This starts the Update timer, which also destroys the current explosion once maxTime
            // passes.
            bCollision = true;

            enemyScript.GetComponentInParent<EnemyComponents>().ILifeActual -= 100;

            if (enemyScript.GetComponentInParent<EnemyComponents>().ILifeActual <= 0)
            {

                enemyScript.RagdollHit(Vector3.up, 5);


            }

            // A second enemy hit replaces goExplosion, so the Destroy in Update only removes the
            // most recent explosion.
            Destroy(goExplosion, maxTime);
            Destroy(this.gameObject, maxTime);
        }
    }
}
