/*
 * Applies a boost item; only BoostStrenght goes to a handler, and any other type does nothing.
 */
using UnityEngine;

public class ItemBuff : ItemActive
{
    #region Private Field

    private float fTimeOnActivation;

    #endregion
    #region Public Method

    public override void UseItems()
    {
        switch ( UiTypeOfObject ){
            case Item_Type.BoostStrenght:
                BoosterAttack();
                break;
        }
    }
    #endregion
    #region Private Method

    private void BoosterAttack()
    {

    }
    #endregion
}
