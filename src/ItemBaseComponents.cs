/*
 * Defines the base data for items: whether one is equipped, its type, its power level and a file
 * name. A subclass adds what a used item needs: a use count, a busy flag and a bound direction and
 * key. Use is the virtual UseItems, which does nothing here, so what an item does depends on its
 * subclass.
 */
using UnityEngine;

/// <summary>
/// Gère les items passif
/// </summary>
public class ItemBaseComponents: MonoBehaviour
{
    /// <summary>
    /// Not serialized, so every item starts unequipped until code sets this.
    /// </summary>
    private bool bIsEquipedObject;
    [SerializeField]
    private Item_Type uiTypeOfObject;
    [SerializeField]
    private Item_Power iIntensityLevel;
    private string szFileName;

    /// <summary>
    /// Total follows the three real levels, so its value, 3, is their count.
    /// </summary>
    public enum Item_Power : int{
        Low = 0,
        Medium,
        Great,
        Total
    }
    /// <summary>
    /// None marks an item with no effect, and Total, placed last, equals the count of the values
    /// before it (12).
    /// </summary>
    public enum Item_Type : int
    {
        HealingLife_Once = 0,
        HealingLife_OnTime,
        HealingMana_Once,
        HealingMana_OnTime,
        BoostStrenght,
        BoostDefense,
        BoostMagicalStrenght,
        BoostRange,
        BoostSpeedMove,
        BoostSpeedAttack,
        Bomber,
        None,
        Total
    }

    #region Acceseurs
    public bool BIsEquipedObject
    {
        get
        {
            return this.bIsEquipedObject;
        }
        set
        {
            this.bIsEquipedObject = value;
        }
    }

    public Item_Type UiTypeOfObject
    {
        get
        {
            return this.uiTypeOfObject;
        }
        set
        {
            this.uiTypeOfObject = value;
        }
    }

    public Item_Power IIntensityLevel
    {
        get
        {
            return this.iIntensityLevel;
        }
        set
        {
            this.iIntensityLevel = value;
        }
    }

    public string SzFileName
    {
        get
        {
            return this.szFileName;
        }
        set
        {
            this.szFileName = value;
        }
    }
    #endregion
}

/// <summary>
/// Permet de gérez les items actif
/// </summary>
public class  ItemActive : ItemBaseComponents
{

    /// <summary>
    /// A direction on the pad; None and Total mean no direction.
    /// </summary>
    public enum TOUCH : int
    {
        Up,
        Down,
        Right,
        Left,
        None,
        Total
    }

    /// <summary>
    /// Set in the Inspector; a subclass may lower it on each use and stop once it reaches 0.
    /// </summary>
    [SerializeField]
    private int iNumberOfUses;
    private bool bIsUsing;
    [SerializeField]
    private TOUCH associateTouch;
    [SerializeField]
    private KeyCode keyToUse;

    /// <summary>
    /// Does nothing here; each item kind overrides it to apply its effect.
    /// </summary>
    public virtual void UseItems() { }

    #region Acceseurs
    public int INumberOfUses
    {
        get
        {
            return this.iNumberOfUses;
        }

        set
        {
            this.iNumberOfUses = value;
        }
    }

    public bool BIsUsing
    {
        get
        {
            return this.bIsUsing;
        }

        set
        {
            this.bIsUsing = value;
        }
    }

    public TOUCH AssociateTouch
    {
        get
        {
            return this.associateTouch;
        }

        set
        {
            this.associateTouch = value;
        }
    }

    public KeyCode KeyToUse
    {
        get
        {
            return this.keyToUse;
        }

        set
        {
            this.keyToUse = value;
        }
    }
    #endregion
}
