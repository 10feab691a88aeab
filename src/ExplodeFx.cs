/*
 * Plays the assigned explosion particle system on every frame that the E key is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using XInputDotNetPure;

public class ExplodeFx : MonoBehaviour
{
    [SerializeField]
    ParticleSystem ParticleExplode;

    void Explode(){ ParticleExplode.Play(); }
    void Update()
    {
        if (Input.GetKey(KeyCode.E))
            Explode();
    }
}
