using UnityEngine;

/// <summary>
/// Items qui donnent un buffe à l'équipement
/// </summary>
public class ItemEquipBuff : ItemPassive {

    public override void EffectItem(ItemPassive _PassiveItem)
    {
        switch (_PassiveItem.UiTypeOfObject)
        {
            case Item_Type.BoostStrenght:
                BoosterEquipAttack();
                break;
        }
    }

    private void BoosterEquipAttack()
    {
        
    }
}
