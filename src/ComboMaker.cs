/*
 * Builds a combo from X and Y presses during play. The first press plays an opening animation and
 * sets TimerCombo to that clip's length. Later presses are matched against the ComboList tables,
 * and each match queues an animation name in nextHit. AnimListManager plays the queued names one
 * at a time as each timer runs out, arming the attack collider and disabling it between hits. The
 * sequence clears once the timer is spent and nothing is queued.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComboMaker : MonoBehaviour
{
	List<Attacks> currentCombo = new List<Attacks>();
	List<string> nextHit = new List<string>();
	Animator anim;
	float TimerCombo;
	RuntimeAnimatorController ac;
	PlayerControler pc;
	[SerializeField]
	public BoxCollider collider;
	public PlayerAttack pa;

	/// <summary>
	/// Id de la dernière combo réussi
	/// </summary>
	int idLastCombo;

	private LevelComponents lc;

	// Use this for initialization
	void Start()
	{
		anim = GetComponentInChildren<Animator>();
		ac = anim.runtimeAnimatorController;
		pc = GetComponent<PlayerControler>();

		lc = FindObjectOfType<LevelComponents>();
	}

	// Update is called once per frame
	void Update()
	{
		if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame)
		{
			if (TimerCombo > 0)
				TimerCombo -= Time.deltaTime;

			// Input is accepted while the timer runs, or at any time while fewer than two attacks
			// are stored.
			if (TimerCombo > 0.0f || currentCombo.Count < 2)
			{
				// && binds tighter than ||, so a mouse click counts on its own, and the trigger
				// limit applies only to the gamepad button.
				if (Input.GetMouseButtonDown(0) ||
					Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.X_Button)) &&
					Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Right_Trigger)) < 0.5f)
				{
					currentCombo.Add(Attacks.X);

					if (currentCombo.Count == 1)
					{
						anim.SetTrigger("x_Attack_1");
						GetComponent<Rigidbody>().velocity = Vector3.zero;
						TimerCombo = 0.5f;

						pc.isAttaking = true;

						pa.InitAttack(15);

						for (int i = 0; i < ac.animationClips.Length; i++)
						{
							if (ac.animationClips[i].name == "x_Attack_1")
							{
								TimerCombo = ac.animationClips[i].length;
							}
						}
					}
					else
					{
						ComboCheck();
					}
				}
				else if (Input.GetMouseButtonDown(1) || Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.Y_Button))
					&& Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Right_Trigger)) < 0.5f)
				{
					currentCombo.Add(Attacks.Y);

					if (currentCombo.Count == 1)
					{
						anim.SetTrigger("y_Attack_1");
						GetComponent<Rigidbody>().velocity = Vector3.zero;

						pc.isAttaking = true;
						collider.enabled = true;

						pa.InitAttack(30);

						for (int i = 0; i < ac.animationClips.Length; i++)
						{
							if (ac.animationClips[i].name == "y_Attack_1")
							{
								TimerCombo = ac.animationClips[i].length;
							}
						}
					}
					else
						ComboCheck();
				}
			}

			if (TimerCombo <= 0 && nextHit.Count == 0)
				currentCombo.Clear();

			AnimListManager();
		}
	}

	void ComboCheck()
	{
		// With exactly two attacks, each Combination row is compared entry by entry, and setting j
		// to the row length ends the row on a mismatch. A full match of a two-entry row queues its
		// animation and stores its index in idLastCombo, which stays -1 if nothing matches.
		if (currentCombo.Count == 2)
		{
			idLastCombo = -1;

			//On verifie pour chaque combo
			for (int i = 0; i < ComboList.Combination.GetLength(0); i++)
			{
				//Tant que la combinaison n'est pas fini

				for (int j = 0; j < ComboList.Combination[i].Length && j < currentCombo.Count ; j++)
				{

					//Si la derniere attaque actuelle correspond a la combo mesuree
					if ( ComboList.Combination[i][j] == currentCombo[j])
					{

						//Si on est arrivé a la fin de la combinaison et qu'on est a la derniere attaque tapee
						if (j == ComboList.Combination[i].Length-1 &&
							j == currentCombo.Count-1)
						{
							nextHit.Add(ComboList.Anim[i]);
								idLastCombo = i;
						}
					}
					else
						j = ComboList.Combination[i].Length;
				}
			}
		}
		else if (currentCombo.Count > 2)
		{
			// Longer sequences only check rows that ComboLinks lists after idLastCombo, testing
			// each by its last attack and its length. Example: after combo 2, a link {2, 5} queues
			// combo 5 when the third press equals its final entry and it has three entries.
			int[][] tmp = ComboList.ComboLinks;

			for (int i = 0; i < tmp.Length; i++)
			{
				if (tmp[i][0] == idLastCombo)
				{
					if(tmp[i].Length > 1)
					{
						for (int j = 1; j < tmp[i].Length; j++)
						{
							int idTab = tmp[i][j];

							if(ComboList.Combination[idTab][ComboList.Combination[idTab].Length-1] == currentCombo[currentCombo.Count-1] && 
								currentCombo.Count == ComboList.Combination[idTab].Length)
							{
								nextHit.Add(ComboList.Anim[idTab]);
								idLastCombo = idTab;
							}
						}

					}
				}
			}
		}
	}

	void AnimListManager()
	{
		if (TimerCombo <= 0)
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			pc.isAttaking = false;

			pa.Disable();

			if (TimerCombo <= 0 && nextHit.Count != 0)
			{
				ac = anim.runtimeAnimatorController;
				anim.Play(nextHit[0]);

				for (int i = 0; i < ac.animationClips.Length; i++)
				{
					if (ac.animationClips[i].name == nextHit[0])
					{
						pc.isAttaking = true;
						collider.enabled = true;

						TimerCombo = ac.animationClips[i].length;
					}
				}

				// The head is removed only after its clip length is set, so the next queued hit
				// waits for that clip to end.
				nextHit.Remove(nextHit[0]);
			}
		}
	}
}
