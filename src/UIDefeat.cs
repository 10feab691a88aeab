using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the defeat panel once the level is in Defeat and paused, with the text chosen by the
/// cause.
/// </summary>
public class UIDefeat : MonoBehaviour
{
    #region Private Variables
    [SerializeField]
    private Text Defeat;
    [SerializeField]
    private LevelComponents lc;
    private Button[] Press;
    [SerializeField]
    private Image panel;
    private bool bIsDisplay;
    private MainCharacterComponents Player;
    private ElementToDefend toDefend;
    private ColorBlock colorBlockButton;
    private bool bIsntDisplay;
    #endregion

    #region Implementations des fonctions utilitaires/ Unity
    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();
        Press = panel.GetComponentsInChildren<Button>();
        panel.gameObject.SetActive(false);
        bIsDisplay = false;
        bIsntDisplay = false;
    }
    // Fade mechanic for all UI element and button
    public IEnumerator Fade0ToBigger(Image toFade, float _bigger, bool bIsStart)
    {
        // si l'on ne start pas direct (début du fade)
        if(!bIsStart)
        {
            // Boucle permettant de changer l'opacité
            for (float i = 0; i < _bigger; i += Time.deltaTime)
            {
                toFade.color = new Color(toFade.color.r, toFade.color.g, toFade.color.b, i);
                yield return null;
            }
        }
        else
        {
            // Boucle permettant de changer l'opacité (valeur de depart actuelle)
            for (float i = toFade.color.a; i < _bigger; i += Time.deltaTime)
            {
                toFade.color = new Color(toFade.color.r, toFade.color.g, toFade.color.b, i);
                yield return null;
            }
        }
    }
    // Fonction permettant de faire de fade mais au niveau d'un texte
    public IEnumerator FadeTextToBigger(Text toFade, float _bigger, bool bIsStart)
    {
        // si l'on ne start pas direct (début du fade)
        if (!bIsStart)
        {
            // Boucle permettant de changer l'opacité
            for (float i = 0; i < _bigger; i += Time.deltaTime)
            {
                toFade.color = new Color(toFade.color.r, toFade.color.g, toFade.color.b, i);
                yield return null;
            }
        }
        else
        {
            // Boucle permettant de changer l'opacité (valeur de depart actuelle)
            for (float i = toFade.color.a; i < _bigger; i += Time.deltaTime)
            {
                toFade.color = new Color(toFade.color.r, toFade.color.g, toFade.color.b, i);
                yield return null;
            }
        }
    }
    // Fonction permettant de faire le fade mais cette fois ci sur un bouton
    public IEnumerator FadeButtonToBigger(Button toFade, float _bigger, bool bIsStart, bool bIsFirst)
    {
        // Si l'on ne start pas direct (début du fade)
        if (!bIsStart)
        {
            // Boucle changeant l'opacité
            for (float i = 0; i < _bigger; i += Time.deltaTime)
            {
                colorBlockButton = toFade.colors;
                if (bIsFirst)
                {
                    colorBlockButton.highlightedColor = new Color(toFade.colors.highlightedColor.r, toFade.colors.highlightedColor.g, toFade.colors.highlightedColor.b, i);
                }
                else
                {
                    colorBlockButton.normalColor = new Color(toFade.colors.normalColor.r, toFade.colors.normalColor.g, toFade.colors.normalColor.b, i);
                }
                toFade.colors = colorBlockButton;
                yield return null;
            }
        }
        // Start
        else
        {
            if(bIsFirst) // Si c'est le premier bouton
            {
                // boucle permettant de changer l'opacité de la couleur feur en commancant par la couleur actuelle
                for (float i = toFade.colors.highlightedColor.a; i < _bigger; i += Time.deltaTime)
                {
                    colorBlockButton = toFade.colors;
                    colorBlockButton.highlightedColor = new Color(toFade.colors.highlightedColor.r, toFade.colors.highlightedColor.g, toFade.colors.highlightedColor.b, i);
                    toFade.colors = colorBlockButton;
                    yield return null;
                }
            }
            else // Si c'est le deuxieme bouton
            {
                // boucle permettant de changer l'opacité de la couleur normale en commancant par la couleur actuelle
                for (float i = toFade.colors.normalColor.a; i < _bigger; i += Time.deltaTime)
                {
                    colorBlockButton = toFade.colors;
                    colorBlockButton.normalColor = new Color(toFade.colors.normalColor.r, toFade.colors.normalColor.g, toFade.colors.normalColor.b, i);
                    toFade.colors = colorBlockButton;
                    yield return null;
                }
            }
        }
    }
    // check l'état de la defaite potentiellement
    private void DefeatCheck()
    {
        // Check l'état de defaite du courrant niveau
        if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.Defeat)
        {
            // Hides the level's first child only once on the first Defeat frame.
            if(!bIsntDisplay)
            {
                lc.transform.GetChild(0).gameObject.SetActive(false);
                bIsntDisplay = true;
            }
            // Si le level est en pause alors on affiche l'ecran de defaite
            if (lc.BLevelIsPausing && !bIsDisplay)
            {
                panel.gameObject.SetActive(true);
                // Trouver la variable toDefend si le niveau était en escorte ou en defend
                if (lc.GetComponent<Quest>().PrimaryQActual == Quest.PrimaryQuest.DefendObjective || lc.GetComponent<Quest>().PrimaryQActual == Quest.PrimaryQuest.EscortObjective)
                {
                    toDefend = FindObjectOfType<ElementToDefend>();
                    Debug.Log(toDefend.name);
                }
                if (Player.BIsDead)
                {
                    Defeat.text = LanguageSO.GetText("YouDefeat");
                }
                else if (toDefend.BIsBroken)
                {
                    Defeat.text = LanguageSO.GetText("SoulDefeat");
                }
                // permet de set sur le double D-Pad, le nouvel etat d'un des boutons permettant la navigation de l'UI
                EventSystem.current.SetSelectedGameObject(Press[0].gameObject);
                bIsDisplay = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        DefeatCheck();
    }
    #endregion
}
