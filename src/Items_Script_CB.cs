using UnityEngine;

/// <summary>
/// The player's four item slots, in the order up, down, right, left; a slot's flag is true on the
/// frame its item spent a use.
/// </summary>
public class Items_Script_CB : MonoBehaviour
{
    [SerializeField]
    private ItemActive[] itemsEquiped = new ItemActive[4];
    private bool[] bIsUsing = new bool[4];
    private int[] iLastNumberOfUses = new int[4];

    #region Acceseurs
    public bool[] BIsUsing { get { return bIsUsing; } }
    #endregion

    void Start()
    {
        for (int i = 0; i < itemsEquiped.Length; i++)
        {
            iLastNumberOfUses[i] = itemsEquiped[i].INumberOfUses;
        }
    }

    void Update()
    {
        for (int i = 0; i < itemsEquiped.Length; i++)
        {
            bIsUsing[i] = itemsEquiped[i].INumberOfUses < iLastNumberOfUses[i];
            iLastNumberOfUses[i] = itemsEquiped[i].INumberOfUses;
        }
    }
}
