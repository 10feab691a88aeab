/*
 * Plays the attached particle system once per request: setting IsActive to true triggers one Play
 * on the next frame.
 */
using UnityEngine;

public class Amaterasu : MonoBehaviour
{
    ParticleSystem ps;
    public float timer;
    public float maxTime;
    bool isActive;

    public bool IsActive
    {
        set
        {
            isActive = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        maxTime = ps.duration;
    }

    // Update is called once per frame
    void Update()
    {
        if(isActive == true)
        {
            ps.Play();
            // The flag is reset so the request fires once, not every frame.
            isActive = false;
            timer += Time.deltaTime;
        }
	}
}
