/*
 * Leaves the credits screen when the controller's B button is pressed. It plays a cancel sound on
 * the "SourceMusic" object, then loads the access menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuCredits : MonoBehaviour {

    private AudioSource AudioSource;
    [SerializeField]
    private AudioClip CancelSound;
    
    private void Update () {
        
		if(Input.GetButtonDown( Controler.getInput( BUTTON_CONTROLER.B_Button ) ) )
        {
            AudioSource = GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>();
            // The volume is read from PlayerPrefs; if "FXVolumePref" was never saved, GetFloat
            // returns 0 and the sound is silent.
            AudioSource.PlayOneShot( CancelSound, PlayerPrefs.GetFloat("FXVolumePref") );
            BackToMenuAcces();
        }
	}

    //revenir au menu d'acces
    void BackToMenuAcces()
    {
        SceneManager.LoadScene( SceneEnum.MenuAcces.ToString() );
    }
}
