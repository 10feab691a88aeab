using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handlers for the access menu; each loads a scene by the name of a SceneEnum member, so
/// the scene names in the build must match those names.
/// </summary>
public class UIMenuAccess : MonoBehaviour
{
    private AudioSource AudioSource;
    [SerializeField]
    private AudioClip CancelSound;
    
    public void ExitGame () //Sortir du jeu
    {
       Application.Quit();  
    }

    // aller au jeu
    public void OnClickToPlay()
    {
         // The scene name comes from the enum member's name, so renaming the member changes which
         // scene loads.
         SceneManager.LoadScene(  SceneEnum.MenuSelectLevel.ToString() );
    }

    //aller aux options
    public void OnClickToOptions()
    {
         SceneManager.LoadScene( SceneEnum.MenuOptions.ToString() );
    }

    //aller aux credits
    public void OnClickToCredits()
    {
        SceneManager.LoadScene( SceneEnum.MenuCredits.ToString() );
    }

    //aller sur le blog
    public void OnClickToWebSite () {
        
		 Application.OpenURL("http://www.gamestudio.example");
    }

}
