using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script a mettre sur le canvas
/// </summary>
public class UIOptions : MonoBehaviour
{
    #region Private Variables
    private MiniMapUpdate minimapRef;
    private UIItems itemsRef;
    [SerializeField]
    private Slider cameraSensibility;
    #endregion

    #region Implementation des fonctions utilitaires/ Unity
    // Use this for initialization
    void Start ()
    {
        minimapRef = FindObjectOfType<MiniMapUpdate>();
        itemsRef = FindObjectOfType<UIItems>();
        cameraSensibility.value = 0.5f;
        ChangeSensibility();
	}

    // Change la sensibilité de la camera avec la sensibilité sélectionné
    public void ChangeSensibility()
    {
        // Slider 0 to 1 maps to turn speed 50 to 150; the default 0.5 gives 100.
        Camera.main.GetComponent<CameraControl>().vitTurn = cameraSensibility.value * 100 + 50;
    }
    // Change l'état de la minimap
    public void ChangeMiniMapToggle()
    {
        if(minimapRef.ModeMiniMap == MiniMapUpdate.MINIMAPMODE.Global)
        {
            minimapRef.ModeMiniMap = MiniMapUpdate.MINIMAPMODE.None;
        }
        else
        {
            minimapRef.ModeMiniMap = MiniMapUpdate.MINIMAPMODE.Global;
        }
        // Needed because setting ModeMiniMap alone does not update the display.
        minimapRef.ChangeMiniMap();
    }
    // active ou non l'affichage des items
    public void ChangeItemsToggle()
    {
        // Only flips the flag; the slots change when DisplayItems reads it.
        if(itemsRef.BIsDisplay)
        {
            itemsRef.BIsDisplay = false;
        }
        else
        {
            itemsRef.BIsDisplay = true;
        }
    }
    #endregion
}
