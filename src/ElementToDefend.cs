using UnityEngine;

/// <summary>
/// The objective the player defends and escorts; broken once its life is 0 or less.
/// </summary>
public class ElementToDefend : BaseCharacter
{
    [SerializeField]
    private EscortWalker walker;

    #region Acceseurs
    public bool BIsBroken { get { return ILifeActual <= 0; } }
    public EscortWalker Walker { get { return walker; } set { walker = value; } }
    #endregion

    public void SetLifeToMaximum()
    {
        ILifeActual = ILifeMaximum;
    }

    // Remet l'escorte au depart
    public void StartEscort()
    {
        walker.Restart();
    }

    void Update()
    {
        LevelComponents.LifeElementToDefend = ILifeActual;
    }
}
