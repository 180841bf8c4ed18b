using UnityEngine;

/// <summary>
/// The pet window's panel of one piece of pet equipment (UIPetDetailInfo's UIPetEquip). Its view
/// and its equip requests are not in this build; it holds the equipment it shows.
/// </summary>
public class UIPetEquip : MonoBehaviour
{
    /// <summary>
    /// True when the equipment shown is one the pet wears (opened from its slot), false when it
    /// was opened from the equipment list.
    /// </summary>
    public bool bInLeft = false;

    private uint curEquipID = 0;

    public void SetData(uint equipID, bool inLeft)
    {
        curEquipID = equipID;
        bInLeft = inLeft;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The slot of the equipment shown, as the shown pet (UIPet.CurShowPet) wears it; 0 when
    /// the pet does not wear it.
    /// </summary>
    public PETEQUIP_POS GetEquipPos()
    {
        if (UIPet.CurShowPet != null)
        {
            PetEquipSever equip = UIPet.CurShowPet.equips.Find(e => e.eID == curEquipID);
            if (equip != null)
                return (PETEQUIP_POS)equip.EquipPos;
        }
        return 0;
    }
}
