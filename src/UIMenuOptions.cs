/*
 * Runs the options menu as a small state machine: a tab state, a base panel and a language panel.
 * Button handlers change the state and move the UI selection into the chosen panel. B goes back
 * one level: out of the scene from the tab or base state, and to the base panel from the language
 * panel. Start sets the tab state before any input is read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIMenuOptions : MonoBehaviour {

    /// <summary>
    /// Onglet1 and Base are both top levels for going back. Language sits one level under Base, and
    /// Total only follows the real states.
    /// </summary>
    private enum StateOptions
    {
        Onglet1 = 0,
        Base,
        Language,
        Total
    }
    [SerializeField]
    private GameObject goEn;
    [SerializeField]
    private GameObject goFr;
    [SerializeField]
    private GameObject[]goBase1;
    private GameObject previousGO;
    
    private AudioSource AudioSource;
    [SerializeField]
    private AudioClip CancelSound;
    private StateOptions state;

    // Use this for initialization
    void Start () {

        state = StateOptions.Onglet1;
        // Taken from the EventSystem's first selected object, so the scene needs a current
        // EventSystem.
        previousGO = UnityEngine.EventSystems.EventSystem.current.firstSelectedGameObject;
	}

    //revenir au menu d'acces
    void BackToMenuAcces()
    {
        SceneManager.LoadScene( SceneEnum.MenuAcces.ToString() );
    }

    private void Update()
    {
        if (Input.GetButtonDown( Controler.getInput( BUTTON_CONTROLER.B_Button )  ) ) // Revenir
        {
            // From the top levels the sound plays and the scene changes; the sound uses the saved
            // FX volume, or 0 if none was saved.
            if (state == StateOptions.Onglet1 || state == StateOptions.Base)
            {
                AudioSource = GameObject.FindGameObjectWithTag( "SourceMusic" ).GetComponent< AudioSource >();
                AudioSource.PlayOneShot( CancelSound, PlayerPrefs.GetFloat( "FXVolumePref" ) );
                BackToMenuAcces();
            }
            else
            {
               // From Language, B goes back to the base panel and does not leave the menu.
               StateBase();
            }
        }
    }

    #region Fonction associé à un bouton
    private void StateOnglet1()
    {
        state = StateOptions.Onglet1;
        previousGO = UnityEngine.EventSystems.EventSystem.current.gameObject;
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject( UnityEngine.EventSystems.EventSystem.current.firstSelectedGameObject );
       
    }

    public void StateBase()
    {
        state = StateOptions.Base;
        previousGO = UnityEngine.EventSystems.EventSystem.current.gameObject;
        // Needs at least one element in goBase1, or this throws IndexOutOfRangeException.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject( goBase1[0] );
    }

    public void StateLanguage()
    {
        state = StateOptions.Language;
        // The English object is shown before it is selected, so the selection lands on a visible
        // control.
        goEn.SetActive(true);
        previousGO = UnityEngine.EventSystems.EventSystem.current.gameObject;
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(goEn);
    }
    #endregion
    #region Méthode d'activation des états 

    /// <summary>
    /// Shows the first base panel object only in Base state and hides it in every other state.
    /// </summary>
    private void MenuBase()
    {
        if ( StateOptions.Base == state)
        {
            goBase1[0].SetActive(true);
        }
        else
        {
            goBase1[0].SetActive(false);
        }
    }

    /// <summary>
    /// Shows both language objects in Language state and hides them otherwise.
    /// </summary>
    private void MenuLanguage()
    {
        if (StateOptions.Language == state)
        {
            goEn.SetActive(true);
            goFr.SetActive(true);
        }
        else
        {
            goEn.SetActive(false);
            goFr.SetActive(false);
        }
    }

    #endregion
}
