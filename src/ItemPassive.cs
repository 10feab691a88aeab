using UnityEngine;

/// <summary>
/// Gère les items qui donne directement des effets
/// </summary>
public abstract class ItemPassive : ItemBaseComponents
{
    /// <summary>
    /// Takes the item whose type decides the effect.
    /// </summary>
    public abstract void EffectItem(ItemPassive _PassiveItem);
}
