/*
 * Makes potions work: a press of the bound key, or a tap of the D-pad direction, spends one use
 * and heals life or mana. It heals either at once by a fixed amount or over time by a coroutine.
 * Each frame Update sets the key and direction from AssociateTouch, counts D-pad taps, uses the
 * potion, and then stops any over-time healing whose regeneration value has run out. The player
 * component found in Start is shared by every healing method, so Start must run before a use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gère les effet liés aux items de soins ou de regeneration
/// </summary>
public class ItemPotions : ItemActive
{
    #region Private Field
    /// <summary>
    /// Found in Start by the "Player" tag; every healing method reads and writes this object.
    /// </summary>
    private MainCharacterComponents Player;
    private int countX;
    private int countY;
    private bool X_isAxisInUse;
    private bool Y_isAxisInUse;
    /// <summary>
    /// Pad value that counts as a use: 1 or -1 on the chosen axis.
    /// </summary>
    private int iAxisDirection;
    private bool bIsXAxis;
    #endregion
    #region Public Method

    public override void UseItems()
    {
        // With no uses left nothing happens, not even the busy flag.
        if (INumberOfUses > 0)
        {
            // Cleared again before the call returns, so it is true only while this call runs.
            // Over-time healing goes on after it is false.
            BIsUsing = true;
            --INumberOfUses;
            switch (UiTypeOfObject)
            {
                case Item_Type.HealingLife_Once:
                    HealingLifeOnce();
                    break;
                case Item_Type.HealingLife_OnTime:
                    // Started by name so that StopCoroutine with the same string in Update can
                    // stop it.
                    StartCoroutine( "HealingLifeOnTime", Player.FDelayToRegenerate );
                    break;
                case Item_Type.HealingMana_Once:
                    HealingManaOnce();
                    break;
                case Item_Type.HealingMana_OnTime:
                    StartCoroutine( "HealingManaOnTime", Player.FDelayToRegenerate );
                    break;
            }
            BIsUsing = false;
        }
    }

    #endregion

    #region Private Method

    /// <summary>
    /// Soigne instantanément
    /// </summary>
    private void HealingLifeOnce()
    {
        // At or over the maximum nothing is added. Otherwise 50 is added and capped: with maximum
        // 100 and actual 80, 130 becomes 100.
        if (Player.ILifeActual < Player.ILifeMaximum )
        {
            Player.ILifeActual += 50;
            if (Player.ILifeActual >= Player.ILifeMaximum)
                Player.ILifeActual = Player.ILifeMaximum;
        }
    }
    /// <summary>
    /// Soigne en temps
    /// </summary>
    /// <param name="timeWait"></param>
    /// <returns></returns>
    private IEnumerator HealingLifeOnTime(float timeWait)
    {
        int i = 1;
        // i only grows, so the loop ends when its budget runs out (another potion's Update may reset it first) or Update stops it.
        while( i > 0 )
        {
            if (Player.ILifeActual < Player.ILifeMaximum && Player.FLifeRegeneration >= 0f)
            {
                // One point per tick, and the frame's deltaTime comes off the regeneration value
                // as a time budget. At 0.5 and about 0.02 per tick it lasts about 25 ticks, so
                // about 25 points.
                Player.ILifeActual += 1;
                Player.FLifeRegeneration -= Time.deltaTime;
                if (Player.FLifeRegeneration <= 0f) yield break;
            }
            // timeWait is the player's FDelayToRegenerate, read once when the coroutine starts.
            yield return new WaitForSeconds( timeWait );
            i++;
        }
    }
    /// <summary>
    /// REstore la mana Instantanément
    /// </summary>
    private void HealingManaOnce()
    {
        if ( Player.IManaActual < Player.IManaMaximum)
        {
            // Same as life but 30 points: with maximum 100 and actual 90, 120 becomes 100.
            Player.IManaActual += 30;
            if (Player.IManaActual >= Player.IManaMaximum)
                Player.IManaActual = Player.IManaMaximum;
        }
    }
    /// <summary>
    /// Restore le mana en temp
    /// </summary>
    /// <param name="timeWait"></param>
    /// <returns></returns>
    private IEnumerator HealingManaOnTime( float timeWait )
    {
        int i = 1 ;
        while (i > 0)
        {
            if (Player.IManaActual < Player.IManaMaximum && Player.FManaRegeneration >= 0f)
            {
                Player.IManaActual += 1;
                Player.FManaRegeneration -= Time.deltaTime;
                if (Player.FManaRegeneration <= 0f) yield break;
            }
            yield return new WaitForSeconds( timeWait );
            i++;
        }
    }

    #endregion

    #region AutomaticMethod
    // Use this for initialization
    void Start()
    {
        // Needs an object tagged "Player" with a MainCharacterComponents in the scene.
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent< MainCharacterComponents>();
    }

    /// <summary>
    /// Runs every frame, so a change to AssociateTouch takes effect on the next frame. For None or
    /// Total the switch changes nothing and the last key and direction stay.
    /// </summary>
    private void InputTouch(TOUCH _associateTouch)
    {
        switch (_associateTouch)
        {
            case TOUCH.Up:
                KeyToUse = KeyCode.U;
                iAxisDirection = 1;
                bIsXAxis = false;
                break;
            case TOUCH.Down:
                KeyToUse = KeyCode.I;
                iAxisDirection = -1;
                bIsXAxis = false;
                break;
            case TOUCH.Right:
                KeyToUse = KeyCode.P;
                iAxisDirection = 1;
                bIsXAxis = true;
                break;
            case TOUCH.Left:
                KeyToUse = KeyCode.O;
                iAxisDirection = -1;
                bIsXAxis = true;
                break;
        }
    }

    /// <summary>
    /// Counts a new press of the axis in the counter and holds it in use until the axis is back at 0.
    /// </summary>
    private void JoyStickAxes(string _axes,ref int _iCount, ref bool _bIsAxisInUse) {
        // Counts only the first frame of a full push; the flag blocks more counting until the axis
        // is read as exactly 0.
        if (Input.GetAxisRaw(_axes) != 0f && _bIsAxisInUse == false)
        {
            if (Input.GetAxisRaw(_axes) == 1f)
            {
                _iCount ++;
            }
            else if (Input.GetAxisRaw(_axes) == -1f)
            {
                _iCount --;
            }
            _bIsAxisInUse = true;
        }
        if (Input.GetAxisRaw(_axes) == 0f)
        {
            _bIsAxisInUse = false;
        }
    }
    void Update()
    {
        // This comes first so that the key and direction read below match the current
        // AssociateTouch.
        InputTouch( AssociateTouch );

        JoyStickAxes("D_PAD_X_Axis", ref countX, ref X_isAxisInUse);
        JoyStickAxes("D_PAD_Y_Axis", ref countY, ref Y_isAxisInUse);

        // A key press uses the potion here. A pad tap on the same frame can use it again below.
        if (Input.GetKeyDown( KeyToUse ) ) // potion
        {
            UseItems();
        }

        // On a paused menu the pad moves the selection and uses no potion.
        if (Time.timeScale == 0f) countX = countY = 0;
        // Only the axis chosen by InputTouch is compared; a tap on the other one is dropped by the
        // reset below.
        if ( bIsXAxis )
        {
            if (countX == iAxisDirection) // potion
                UseItems();
        }
        else
        {
            if (countY == iAxisDirection) // potion
                UseItems();
        }
        // Counts are cleared each frame, so one tap gives a count of exactly 1 or -1 for one frame
        // only.
        countX = countY = 0;

        // When the life budget is spent, the coroutine is stopped by name and the budget goes back
        // to 0.5 for the next potion.
        if (Player.FLifeRegeneration <= 0f){
            StopCoroutine("HealingLifeOnTime");
            Player.FLifeRegeneration = 0.5f;
        }
        if (Player.FManaRegeneration <= 0f){
            StopCoroutine("HealingManaOnTime");
            Player.FManaRegeneration = 0.5f;
        }
    }
    #endregion
}
