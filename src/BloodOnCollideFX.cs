/*
 * When this object hits ground or buildings, it moves the particle system under its grandparent's
 * second child here, plays it, and plays the clip at a fifth of the FX volume setting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using XInputDotNetPure;

public class BloodOnCollideFX : MonoBehaviour
{

	public AudioSource Audio;
	public AudioClip Clip;

	public void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag == "Ground" || col.transform.tag == "Buildings")
		{
			ParticleSystem ps = transform.parent.parent.GetChild(1).GetComponentInChildren<ParticleSystem>();

			ps.transform.position = transform.position;
			ps.Play();

			Audio.PlayOneShot(Clip, PlayerPrefs.GetFloat("FXVolumePref") / 5);
		}
	}
}
