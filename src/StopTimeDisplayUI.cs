using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stop-time pad icons and name while the special prompt is visible, and fills the second
/// image with current mana.
/// </summary>
public class StopTimeDisplayUI : MonoBehaviour
{
    #region Private Variables
    private Image[] imagetouchAssociate;
    private Text nameSpeAssociate;
    
    private SpecialDisplay specialIndicator;
    private MainCharacterComponents player;
    #endregion

    #region Implementations des fonctions utilitaires
    private void DisplayTouch()
    {
        if (!specialIndicator.BIsDoOnce)
        {
            imagetouchAssociate[0].enabled = true;
            imagetouchAssociate[1].enabled = true;
            nameSpeAssociate.enabled = true; // Nom du special affiche
        }
        else
        {
            imagetouchAssociate[0].enabled = false;
            imagetouchAssociate[1].enabled = false;
            nameSpeAssociate.enabled = false; // Nom du special plus affiche
        }
    }
    #endregion

    #region Implementation des fonctions utilitaires/ Unity
    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<MainCharacterComponents>();
        // Relies on child order: index 0 and 1 must be the two images toggled here, and at least
        // two are required.
        imagetouchAssociate = GetComponentsInChildren<Image>(); // Recuperation des images (touche du pad associe a la competence et le background)
        nameSpeAssociate = GetComponentInChildren<Text>(); // Recuperation du texte
        specialIndicator = FindObjectOfType<SpecialDisplay>();
        imagetouchAssociate[0].enabled = false;
        imagetouchAssociate[1].enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        DisplayTouch();
        // Mana is read on a 0 to 100 scale, so 50 mana gives a fill of 0.5; values above 100 clamp
        // to a full image.
        imagetouchAssociate[1].fillAmount = player.IManaActual / 100f; // Fill amount de 0 a 1 donc on divise pas 100 la valeur de mana actuelle
    }
    #endregion

}
