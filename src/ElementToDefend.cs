using UnityEngine;

/// <summary>
/// The objective the player defends and escorts; broken once its life is 0 or less.
/// </summary>
public class ElementToDefend : BaseCharacter
{
    [SerializeField]
    private EscortWalker thisThing;

    #region Acceseurs
    public bool BIsBroken { get { return ILifeActual <= 0; } }
    public EscortWalker ThisThing { get { return thisThing; } set { thisThing = value; } }
    #endregion

    public void SetLifeToMaximum()
    {
        ILifeActual = ILifeMaximum;
    }

    // Remet l'escorte au depart
    public void StartEscort()
    {
        thisThing.Restart();
    }

    void Update()
    {
        LevelComponents.LifeElementToDefend = ILifeActual;
    }
}
