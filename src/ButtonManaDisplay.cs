/*
 * Shows the recharge of one special attack as a fill image and writes readiness into the player's
 * flag arrays at index iNbAttack. Start picks the recharge length from the object's name. Update
 * advances the timer and fill each frame. Once the timer reaches the total, the attack is marked
 * ready and DoSpecial may consume it, which restarts the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManaDisplay : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 and 1 are read, so this object and its children must hold at least two Image
    /// components.
    /// </summary>
    private Image[] imagetouchAssociate;
    private Text nameSpeAssociate;
    private SpecialDisplay specialIndicator;

    private float fTotalTime;
    private float fActualTime;

    [SerializeField]
    private int iNbAttack;
    private MainCharacterComponents player;

    private Color cImage0;
    private Color cImage1;
    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<MainCharacterComponents>();
        imagetouchAssociate = this.GetComponentsInChildren<Image>();
        nameSpeAssociate = this.GetComponentInChildren<Text>();
        specialIndicator = FindObjectOfType<SpecialDisplay>();

        // Any other name leaves fTotalTime at 0, so Update treats the attack as ready from the
        // first frame.
        if (this.gameObject.name == "SpeUp")
            fTotalTime = 40;
        else if (this.gameObject.name == "SpeLeft")
            fTotalTime = 50;
        else if (this.gameObject.name == "SpeRight")
            fTotalTime = 30;

        fActualTime = fTotalTime;

        cImage0 = imagetouchAssociate[0].color;
        cImage0.a = .1f;
        imagetouchAssociate[0].color = cImage0;

        cImage1 = imagetouchAssociate[1].color;
        cImage1.a = .1f;
        imagetouchAssociate[1].color = cImage1;

        // The alpha of 0.1 set above is replaced by DisplayTouch on the first Update.
        imagetouchAssociate[1].fillAmount = 1;
    }

    void DoSpecial()
    {
        // The attack is consumed only if BHasAtk for this index was set by other code; resetting
        // fActualTime to 0 starts a new recharge.
        if (player.BHasAtk[iNbAttack])
        {
            fActualTime = 0;
            player.BIsReady[iNbAttack] = false;
            player.BHasAtk[iNbAttack] = false;
        }
    }

    void DisplayTouch()
    {
        if (specialIndicator.BIsDoOnce)
        {
            cImage0.a = 1;
            cImage1.a = 1;

            nameSpeAssociate.enabled = true;

        }
        else
        {
            cImage0.a = .5f;
            cImage1.a = .5f;

            nameSpeAssociate.enabled = false;
        }

        imagetouchAssociate[0].color = cImage0;
        imagetouchAssociate[1].color = cImage1;
    }
    // Update is called once per frame
    void Update()
    {
        DisplayTouch();

        if (fActualTime < fTotalTime)
        {
            fActualTime += Time.deltaTime;

            // For example, 20 s into a 40 s recharge gives a fill of 0.5.
            imagetouchAssociate[1].fillAmount = fActualTime / fTotalTime;
        }
        else
        {
            player.BIsReady[iNbAttack] = true;
            DoSpecial();
        }
        if(Input.GetKeyDown(KeyCode.A))
        {
            // Pressing A fills the timer, so the next frame marks the attack ready.
            fActualTime = fTotalTime;
        }
    }
}
