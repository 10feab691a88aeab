/*
 * Drives four item slots on the HUD. Each frame a slot's background fill drops to 0 while the
 * matching Items_Script_CB.BIsUsing entry is true; otherwise it grows by half the frame time, so
 * it refills in two seconds. DisplayItems then shows or hides all eight slot objects from
 * BIsDisplay, which is forced off once the player is dead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItems : MonoBehaviour
{
    #region Private Variables
    private MainCharacterComponents Player;
    private bool bIsDisplay;
    [SerializeField]
    private Image itemUpBackground;
    [SerializeField]
    private ItemActive itemUp;
    [SerializeField]
    private Image itemDownBackground;
    [SerializeField]
    private ItemActive itemDown;
    [SerializeField]
    private Image itemRightBackground;
    [SerializeField]
    private ItemActive itemRight;
    [SerializeField]
    private Image itemLeftBackground;
    [SerializeField]
    private ItemActive itemLeft;
    #endregion

    #region Accesseurs
    public bool BIsDisplay { get { return bIsDisplay; } set { bIsDisplay = value; } }
    #endregion

    #region Implementation des fonctions utilitaires/ Unity
    /// <summary>
    /// Permet de mettre en place l'estimation du temps de fin pour la competence de l'item
    /// </summary>
    private void ItemActive()
    {
       // Indices map 0 to up, 1 to down, 2 to right and 3 to left. The fill keeps updating while
       // the slots are hidden, so a slot reappears with its current progress.
       if(Player.gameObject.GetComponent<Items_Script_CB>().BIsUsing[0])
        {
            itemUpBackground.fillAmount = 0f;
        }
       else
        {
            // Image clamps fillAmount to 1, so the fill stops growing once full. Example: one
            // second after use ends, the fill is 0.5.
            itemUpBackground.fillAmount += Time.deltaTime / 2;
        }
       if(Player.gameObject.GetComponent<Items_Script_CB>().BIsUsing[1])
        {
            itemDownBackground.fillAmount = 0f;
        }
        else
        {
            itemDownBackground.fillAmount += Time.deltaTime / 2;
        }
       if(Player.gameObject.GetComponent<Items_Script_CB>().BIsUsing[2])
        {
            itemRightBackground.fillAmount = 0f;
        }
        else
        {
            itemRightBackground.fillAmount += Time.deltaTime / 2;
        }
       if(Player.gameObject.GetComponent<Items_Script_CB>().BIsUsing[3])
        {
            itemLeftBackground.fillAmount = 0f;
        }
        else
        {
            itemLeftBackground.fillAmount += Time.deltaTime / 2;
        }
    }
    /// <summary>
    /// Fonction permettant de d'activer les items ou pas
    /// </summary>
    private void ActiveOrNot(bool _isActive)
    {
        itemUpBackground.gameObject.SetActive(_isActive);
        itemDownBackground.gameObject.SetActive(_isActive);
        itemLeftBackground.gameObject.SetActive(_isActive);
        itemRightBackground.gameObject.SetActive(_isActive);
        itemUp.gameObject.SetActive(_isActive);
        itemDown.gameObject.SetActive(_isActive);
        itemLeft.gameObject.SetActive(_isActive);
        itemRight.gameObject.SetActive(_isActive);
    }
    private void DisplayItems()
    {
        // BIsDisplay stays false after death until something sets it again, such as
        // UIOptions.ChangeItemsToggle.
        if(BIsDisplay && Player.BIsDead)
        {
            BIsDisplay = false;
        }
        ActiveOrNot(BIsDisplay);
    }
	// Use this for initialization
	void Start ()
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();
        // Slots start visible; the first Update applies this through ActiveOrNot.
        BIsDisplay = true;
	}
    // Update is called once per frame
    void Update()
    {
        ItemActive();
        DisplayItems();
    }
    #endregion
}
