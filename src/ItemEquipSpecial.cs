using UnityEngine;

/// <summary>
/// Items spécial comme une bombe par exemple
/// </summary>
public class ItemEquipSpecial : ItemPassive {

    public override void EffectItem(ItemPassive _PassiveItem){ }
}
