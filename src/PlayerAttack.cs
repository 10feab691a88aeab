/*
 * Weapon hitbox that callers arm with a damage value through InitAttack and disarm with Disable.
 * Its trigger subtracts that damage from each Enemy or Elite it enters. A living enemy at zero
 * life is ragdolled along the player-to-enemy direction plus dir. Each contact plays a random clip
 * through FXManager's audio source: indices 0 to 4 on enemies and 5 to 7 otherwise, so at least
 * eight clips are needed.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayerAttack : MonoBehaviour
{

	private int damages;
	private MainCharacterComponents Player;
	private AudioSource Audio;

	public AudioClip[] RandomHitsAndSwings;


	public int Damages
	{
		set
		{
			damages = value;
		}
		get
		{
			return damages;
		}
	}

	private BoxCollider col;
	private Vector3 dir;
	// Use this for initialization
	void Start()
	{
		Audio = GameObject.Find("FXManager").GetComponent<AudioSource>();

		Audio.clip = RandomHitsAndSwings[Random.Range(0, RandomHitsAndSwings.Length)];

		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();

		Player.SetUI();

		col = GetComponent<BoxCollider>();
	}

	//Detection de la collision de l'arme avec l'enemy
	private void OnTriggerEnter(Collider col)
	{
		Enemy_Script enemy = col.GetComponent<Enemy_Script>();
		

		if (col.tag == "Enemy" || col.tag == "Elite")
		{
			if (Player != null)
			{
				Player.BIsFighting = true;
			}

			EnemyComponents ec = enemy.GetComponent<EnemyComponents>();
			ec.ILifeActual -= Damages;

			if (col.tag == "Enemy")
				enemy.anim.SetTrigger("Hited");

			// At exactly zero life, the hit particles play and the death check below also passes.
			if (ec.ILifeActual >= 0)
			{
				enemy.transform.GetChild(1).GetComponentInChildren<ParticleSystem>().Play();
			}

			if (ec.ILifeActual <= 0 && !enemy.IsDead)
			{
				Vector3 tmp = (enemy.transform.position - Player.transform.position).normalized;
				// Example: an enemy straight ahead on +Z with dir up gives (0,1,1), which is
				// thrown forward and upward at 45 degrees.
				tmp += dir;
				enemy.RagdollHit(tmp.normalized);
			}

			if (gameObject.activeSelf)
				Audio.PlayOneShot(RandomHitsAndSwings[Random.Range(0, 5)], PlayerPrefs.GetFloat("FXVolumePref") / 5);
		}
		else
			Audio.PlayOneShot(RandomHitsAndSwings[Random.Range(5, 8)], PlayerPrefs.GetFloat("FXVolumePref") / 5);
	}

	public void SetDamages(int _damages)
	{
		damages = _damages;
	}

	public void InitAttack(int _damages, Vector3 _dir)
	{
		enabled = true;
		col.enabled = true;
		damages = _damages;
		dir = _dir;
	}

	/// <summary>
	/// This overload turns the collider on, while the other one turns the component on as well.
	/// </summary>
	public void InitAttack(int _damages)
	{
		col.enabled = true;
		damages = _damages;
		dir = Vector3.zero;
	}

	public void Disable()
	{
		col.enabled = false;
	}

	public void setDir(Vector3 _dir)
	{
		dir = _dir;
	}
}
