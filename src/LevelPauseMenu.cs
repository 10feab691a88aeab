/*
 * Runs the in-game pause menu and its options and combo-list sub-panels, keyed on the level's
 * state. A Start press toggles the pause through ChangePauseState, which flips the level's pause
 * flag and sets timeScale. B resumes the game from the main panel, or returns to the main panel
 * from a sub-panel. pauseState records which panel is up, and MenuPauseState uses it each frame to
 * refresh the quest text or to poll for the return press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections;


/// <summary>
/// Gestionnaire du menu de pause en jeu
/// !!! A ne pas confondre avec les boutons du LevelSelect !!!
/// </summary>
public class LevelPauseMenu : MonoBehaviour
{
    [SerializeField] private Image pausePanel;
    [SerializeField] private Text nameQuest;
    [SerializeField] private Text descriptionQuest;
    private LevelComponents lc;
    private Quest quest;
    [SerializeField] private Image optionsPanel;
    [SerializeField] private Image combolistPanel;
    [SerializeField] private GameObject minimapToggleGO;
    [SerializeField] private AudioSource Panel;
    [SerializeField] private AudioClip CancelSound;

    public enum PauseOptions
    {
        PauseMenu = 0,
        CombosList,
        Equipment,
        Options,
        None,
        Total
    };

    /// <summary>
    /// None means the game is running; Start is honoured only in None or PauseMenu, so a sub-panel
    /// cannot be closed with it.
    /// </summary>
    private PauseOptions pauseState;

    public PauseOptions PauseState
    {
        get { return pauseState; }
        set { pauseState = value; }
    }
    public void ResumeGame()
    {
        // Undoes both parts of the pause: the global time scale and the level's flag, which stops
        // the play timer and player movement.
        Time.timeScale = 1;
        lc.BLevelIsPausing = false;
        pauseState = PauseOptions.None;
        pausePanel.gameObject.SetActive(false);
    }

    public void ReturnSelectionMenu()
    {
        // Reset before loading, because timeScale is global and would otherwise stay at 0 in the
        // next scene.
        Time.timeScale = 1;

        SceneManager.LoadScene("MenuSelectLevel");
    }

    public void OptionsMenu()
    {
        pauseState = PauseOptions.Options;
        pausePanel.gameObject.SetActive(false);
        optionsPanel.gameObject.SetActive(true);
        EventSystem.current.SetSelectedGameObject(minimapToggleGO);
    }

    public void CombosList()
    {
        pauseState = PauseOptions.CombosList;
        pausePanel.gameObject.SetActive(false);
        combolistPanel.gameObject.SetActive(true);
    }

    public void ReturnPauseMenu()
    {
        // Polled every frame while a sub-panel is open; it does nothing until B is pressed.
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.B_Button)))
        {
            Panel.PlayOneShot(CancelSound, PlayerPrefs.GetFloat("FXVolumePref"));
            pauseState = PauseOptions.PauseMenu;
            StartCoroutine("HighLightButton");
            pausePanel.gameObject.SetActive(true);
            optionsPanel.gameObject.SetActive(false);
            combolistPanel.gameObject.SetActive(false);
        }
    }

    private IEnumerator HighLightButton()
    {
        // The coroutine is started before the panel is activated. The selection is cleared at once
        // and set to the EventSystem's first selected object one frame later. A null yield still
        // resumes while timeScale is 0.
        EventSystem.current.SetSelectedGameObject(null);
        yield return null;
        EventSystem.current.SetSelectedGameObject(EventSystem.current.firstSelectedGameObject);
    }

    private void MenuDisplay()
    {
        // The localized quest text serves as a format string, with the number of enemies to defeat
        // as its argument.
        nameQuest.text = "Quest : " + string.Format(LanguageSO.GetText(quest.PrimaryQActual.ToString()), quest.INumberEnnemyToDefeatPQ);
        descriptionQuest.text = lc.UiNumberEnemyKO.ToString() + LanguageSO.GetText("count_kill");
    }

    private void MenuPauseState()
    {
        switch (pauseState)
        {
            case PauseOptions.PauseMenu:
                MenuDisplay();
                break;
            case PauseOptions.CombosList:
                ReturnPauseMenu();
                break;
            case PauseOptions.Options:
                ReturnPauseMenu();
                break;
            default:
                break;
        }
    }

    /*
     * Change the param if the pause is pausing or not
     */
    private void ChangePauseState()
    {
        // Opening and closing share this method; the flag's new value decides the panel, timeScale
        // and pauseState.
        lc.BLevelIsPausing = !lc.BLevelIsPausing;
        pausePanel.gameObject.SetActive(lc.BLevelIsPausing);
        if (lc.BLevelIsPausing)
        {
            Time.timeScale = 0;
            pauseState = PauseOptions.PauseMenu;
            StartCoroutine("HighLightButton");
        }
        else
        {
            Time.timeScale = 1;
            pauseState = PauseOptions.None;
        }

    }

    // Use this for initialization
    void Start()
    {
        pausePanel.gameObject.SetActive(false);
        lc = FindObjectOfType<LevelComponents>();
        quest = FindObjectOfType<Quest>();

        optionsPanel.gameObject.SetActive(false);
        combolistPanel.gameObject.SetActive(false);

        pauseState = PauseOptions.None;
    }

    // Update is called once per frame
    void Update()
    {
        // Pause input is read only during play, but MenuPauseState below runs in every state.
        if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame)
        {
            if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.Start_Button)))
            {
                if (pauseState == PauseOptions.PauseMenu || pauseState == PauseOptions.None)
                {
                    ChangePauseState();
                }
            }

            // This is checked before MenuPauseState. A B press that brings a sub-panel back to
            // PauseMenu is therefore not seen here in the same frame, and it does not also resume
            // the game.
            if (pauseState == PauseOptions.PauseMenu && Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.B_Button)))
            {
                ResumeGame();
            }
        }

        MenuPauseState();
    }
}
