/*
 * Runs the level select menu. Click handlers load the story level or the InGame scene, and B plays
 * a cancel sound and goes back to the access menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuSelectLevel : MonoBehaviour
{
    // Revenir
    private AudioSource AudioSource;
    [SerializeField]
    private AudioClip CancelSound;

    private void Update()
    {
        //revenir au menu d'acces
        if ( Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.B_Button)) )
        {
            AudioSource = GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>();
            // Played at full volume 1, not at the saved FX volume the other menus use.
            AudioSource.PlayOneShot(CancelSound, 1);
            BackToMenuAcces();
        }
    }

    #region Method To Play
    //Jouer Story
    public void OnClickToPlayStory()
    {
        // The enum name is the scene name, so it must match a scene in the build settings.
        SceneManager.LoadScene( SceneEnum.LevelStory.ToString() );
    }

    // Jouer Prototype
    public void OnClickToPlayPrototype()
    {
        SceneManager.LoadScene( SceneEnum.InGame.ToString() );
    }
    #endregion
    //revenir au menu d'acces
    void BackToMenuAcces()
    {
        SceneManager.LoadScene( SceneEnum.MenuAcces.ToString() );
    }
}
