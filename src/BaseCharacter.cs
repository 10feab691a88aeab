/*
 * Holds the numbers and state flags that describe a game character, as one Unity component whose
 * values other scripts read and change through public properties. Life, mana and the three
 * regeneration values are serialized, so they can be set per object in the Inspector. The other
 * stats and every flag start at the type's default (0, 0f or false) until a caller sets them. No
 * property checks its input, so any limits are up to the callers.
 */
using UnityEngine;

public class BaseCharacter : MonoBehaviour
{
    [SerializeField]
    private int iLifeMaximum;
    [SerializeField]
    private int iLifeActual;
    [SerializeField]
    private int iManaMaximum;
    [SerializeField]
    private int iManaActual;
    /// <summary>
    /// Not serialized, so these stats are 0 on every new instance until code sets them.
    /// </summary>
    private int iStrenght;
    private int iDefense;
    private int iMagicalStrenght;
    private float fAttackRange;
    private float fSpeedMove;
    private float fSpeedAttack;
    /// <summary>
    /// Each flag is separate: nothing stops several from being true together, such as bIsDead and
    /// bIsWalking.
    /// </summary>
    private bool bIsSuffering;
    private bool bIsDead;
    private bool bIsIdle;
    private bool bIsWalking;
    private bool bIsFighting;
    private bool bIsActif;
    /// <summary>
    /// Exposed in the Inspector; the setters accept any value, including zero or negative ones.
    /// </summary>
    [SerializeField]
    private float fLifeRegeneration;
    [SerializeField]
    private float fManaRegeneration;
    [SerializeField]
    private float fDelayToRegenerate;

    #region Acceseurs
    public int ILifeMaximum
    {
        get
        {
            return this.iLifeMaximum;
        }

        set
        {
            this.iLifeMaximum = value;
        }
    }

    public int ILifeActual
    {
        get
        {
            return this.iLifeActual;
        }

        set
        {
            // Stores the value as given, with no clamp against ILifeMaximum and no update to
            // bIsDead.
            this.iLifeActual = value;
        }
    }

    public int IManaMaximum
    {
        get
        {
            return this.iManaMaximum;
        }

        set
        {
            this.iManaMaximum = value;
        }
    }

    public int IManaActual
    {
        get
        {
            return this.iManaActual;
        }

        set
        {
            this.iManaActual = value;
        }
    }

    public int IStrenght
    {
        get
        {
            return this.iStrenght;
        }

        set
        {
            this.iStrenght = value;
        }
    }

    public int IDefense
    {
        get
        {
            return this.iDefense;
        }

        set
        {
            this.iDefense = value;
        }
    }

    public float FAttackRange
    {
        get
        {
            return this.fAttackRange;
        }

        set
        {
            this.fAttackRange = value;
        }
    }

    public float FSpeedMove
    {
        get
        {
            return this.fSpeedMove;
        }

        set
        {
            this.fSpeedMove = value;
        }
    }

    public float FSpeedAttack
    {
        get
        {
            return this.fSpeedAttack;
        }

        set
        {
            this.fSpeedAttack = value;
        }
    }

    public int IMagicalStrenght
    {
        get
        {
            return this.iMagicalStrenght;
        }

        set
        {
            this.iMagicalStrenght = value;
        }
    }
    public bool BIsSuffering
    {
        get
        {
            return this.bIsSuffering;
        }

        set
        {
            this.bIsSuffering = value;
        }
    }

    public bool BIsDead
    {
        get
        {
            return this.bIsDead;
        }

        set
        {
            this.bIsDead = value;
        }
    }

    public bool BIsIdle
    {
        get
        {
            return this.bIsIdle;
        }

        set
        {
            this.bIsIdle = value;
        }
    }

    public bool BIsWalking
    {
        get
        {
            return this.bIsWalking;
        }

        set
        {
            this.bIsWalking = value;
        }
    }

    public bool BIsFighting
    {
        get
        {
            return this.bIsFighting;
        }

        set
        {
            this.bIsFighting = value;
        }
    }

    public bool BIsActif
    {
        get
        {
            return this.bIsActif;
        }

        set
        {
            this.bIsActif = value;
        }
    }

    public float FLifeRegeneration
    {
        get
        {
            return this.fLifeRegeneration;
        }

        set
        {
            this.fLifeRegeneration = value;
        }
    }

    public float FManaRegeneration
    {
        get
        {
            return this.fManaRegeneration;
        }

        set
        {
            this.fManaRegeneration = value;
        }
    }

    public float FDelayToRegenerate
    {
        get
        {
            return this.fDelayToRegenerate;
        }

        set
        {
            this.fDelayToRegenerate = value;
        }
    }
    #endregion
}
