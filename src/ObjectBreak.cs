/*
 * Makes a scene prop break when struck by attacks. A trigger tagged "Attack" removes 50 life. Once
 * life reaches zero, Update picks a behaviour by tag. Benches split into two halves that swing and
 * slide apart. Trash bins are launched whole. Other props launch their first child mesh. After a
 * launch, BrokenObject waits out a short delay, adds a score point, removes the launched object
 * and disables this component.
 */
using UnityEngine;

public class ObjectBreak : MonoBehaviour {

    private float fLifeActual;
    private float fDepopTime = 1f;
    private LevelComponents lc;
    private bool  bIsBreak;
    private MeshRenderer[] childrens;
    private MainCharacterComponents player;
    private float fAngle;
    private float fDeplacement;
    private float fDeplacementMax = 0.12f;
    private bool bIsSoundPlayed;
    private AudioSource AudioSource;
    public AudioClip BreakingFX;

	void Start () {
         // Life starts at 40, so a single Attack hit (minus 50) drops it below zero.
         fLifeActual = 40 ;
        bIsSoundPlayed = false;
        lc = FindObjectOfType<LevelComponents>();
        childrens = GetComponentsInChildren<MeshRenderer>();
        player = FindObjectOfType<MainCharacterComponents>();
	}
	
	// Update is called once per frame
	void Update () {
        
        // The bench path never sets bIsBreak, so BreakBench keeps running every frame until the
        // bench is destroyed.
        if (!bIsBreak)
        {
           
            if (fLifeActual <= 0 && gameObject.tag == "Bench")
            {

                BreakBench();
            }
            else if (fLifeActual <= 0 && gameObject.tag == "Trashes")
            {
                EjectTrash();
            }
            else if (fLifeActual <= 0 && (gameObject.tag != "Bench" && gameObject.tag != "Trashes" ))
            {
                Eject();
            }
        }
        else
        {
            BrokenObject();
        }
	}

    private void BreakBench()
    {
        // BreakBench runs every frame, so this flag limits the sound and the score point to one
        // each.
        if (!bIsSoundPlayed)
        {
            PlaySound();
            lc.UiScore += 1;
            bIsSoundPlayed = true;
        }

        // fAngle grows 60 per second, so the halves turn for about a third of a second. The parent
        // collider is swapped for the two children's colliders.
        if (fAngle < 20.0f)
        {
            fAngle += Time.deltaTime*60;
            
          

            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
            gameObject.transform.GetChild(1).GetComponent<BoxCollider>().enabled = true;
            // The halves rotate in opposite directions about z, so they open away from each other.
            gameObject.transform.GetChild(0).localRotation = gameObject.transform.GetChild(0).localRotation * Quaternion.Euler(0, 0, Time.deltaTime*60);
            gameObject.transform.GetChild(1).localRotation = gameObject.transform.GetChild(1).localRotation * Quaternion.Euler(0, 0, -Time.deltaTime*60);
        }

        // Each frame's offset is the running total, so the slide speeds up. At 60 fps, eight
        // frames move each half 1/60 × (1+…+8) = 0.6 units.
        if (fDeplacement < fDeplacementMax)
        {
            fDeplacement += Time.deltaTime;


            gameObject.transform.GetChild(0).localPosition = new Vector3(gameObject.transform.GetChild(0).localPosition.x + fDeplacement, gameObject.transform.GetChild(0).localPosition.y, gameObject.transform.GetChild(0).localPosition.z);
            gameObject.transform.GetChild(1).localPosition = new Vector3(gameObject.transform.GetChild(1).localPosition.x - fDeplacement, gameObject.transform.GetChild(1).localPosition.y, gameObject.transform.GetChild(1).localPosition.z);
        }
        else if (!gameObject.GetComponentInChildren<Renderer>().isVisible)
        {
            Destroy(gameObject);
        }

    }
    private void BrokenObject()
    {
        // fDepopTime starts at 1, so the launched object stays about one second before removal.
        if (fDepopTime > 0)
        {
            fDepopTime -= Time.deltaTime;
        }
        else
        {
            lc.UiScore += 1;
            // Resetting bIsBreak and disabling the component stops any further Update work.
            bIsBreak = false;

            if (gameObject.tag == "Trashes")
            {
                Destroy(gameObject);
            }
            else
            {
                // For non-trash props, only the launched first child mesh is destroyed; the parent
                // stays.
                Destroy(childrens[0].gameObject);
            }

            this.enabled = false;

            
        }
    }

    private void EjectTrash()
    {
       
        PlaySound();
        // The direction points away from the player. y is forced to 0.1 and x is jittered, without
        // renormalizing, before a force of 2000 is applied.
        Vector3 vEjectDir = (gameObject.transform.position - player.transform.position).normalized;
        vEjectDir.y = 0.1f;
        vEjectDir.x = vEjectDir.x + Random.Range(-0.1f, 0.1f); 
        // The Rigidbody is added only at break time, so the bin becomes physics-driven from here
        // on.
        gameObject.AddComponent<Rigidbody>();
        gameObject.GetComponent<Rigidbody>().AddForce(vEjectDir * 2000);
        gameObject.GetComponent<Rigidbody>().AddTorque(90,0,0);
        bIsBreak = true;

    }
    private void Eject()
    {
        
        PlaySound();
        Vector3 vEjectDir = (childrens[0].transform.position - player.transform.position).normalized;
        vEjectDir.y = 0.1f;
        vEjectDir.x = vEjectDir.x + Random.Range(-0.1f, 0.1f); 
        childrens[0].gameObject.AddComponent<Rigidbody>();
        childrens[0].GetComponent<Rigidbody>().AddForce(vEjectDir * 2000);
        childrens[0].GetComponent<Rigidbody>().AddTorque(90,0,0);
        bIsBreak = true;
        
    }

    void OnTriggerEnter(Collider other)
    {
      

        if (other.tag == "Attack")
        {
            fLifeActual -= 50;
            
        }
    }
    public void PlaySound()
    {
      
        // Volume comes from the saved FX preference, and playback goes through the AudioSource on
        // the object named "FXManager".
        float fSound = PlayerPrefs.GetFloat("FXVolumePref");
        GameObject.Find("FXManager").GetComponent<AudioSource>().PlayOneShot(BreakingFX, fSound);
    }
}
