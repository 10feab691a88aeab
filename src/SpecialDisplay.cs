/*
 * Hides its Image and child Text while the right trigger is fully held and shows them otherwise.
 * It publishes that state through BIsDoOnce, which StopTimeDisplayUI reads to hide its own
 * elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialDisplay : MonoBehaviour
{
    #region Private Variables
    private Image specialMoveImageButton;
    private bool bIsDoOnce;
    private Text associateText;
    #endregion

    #region Accesseurs
    public bool BIsDoOnce { get { return bIsDoOnce; } set { bIsDoOnce = value; } }
    #endregion


    #region Implementation des fonctions utilitaires/ Unity


    void Start()
    {
        specialMoveImageButton = GetComponent<Image>();
        associateText = GetComponentInChildren<Text>();
    }


    // Update is called once per frame
    void Update()
    {
        // GetAxisRaw must equal exactly 1, so a half-pressed trigger, for example 0.6, counts as
        // released and keeps the button visible.
        if (Input.GetAxisRaw(Controler.getInput(BUTTON_CONTROLER.Right_Trigger)) == 1)
        {
            specialMoveImageButton.enabled = false;
            associateText.enabled = false;
            BIsDoOnce = true;
        }
        else
        {
            BIsDoOnce = false;
            specialMoveImageButton.enabled = true;
            associateText.enabled = true;
        }
    }
    #endregion



}
