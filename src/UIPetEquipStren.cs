using UnityEngine;

/// <summary>
/// The pet window's equipment strengthen panel (UIPetDetailInfo's UIPetGoodStrength). Its view
/// and its strengthen request are not in this build; it holds the equipment it shows.
/// </summary>
public class UIPetEquipStren : MonoBehaviour
{
    private PetEquipSever curEquip;

    /// <summary>
    /// Opens for the equipment of that id a pet of the player wears; false, and the panel stays
    /// closed, when none wears it. inLeft is whether it was opened from the pet's own slot.
    /// </summary>
    public bool SetData(uint equipID, bool inLeft)
    {
        curEquip = null;
        foreach (PetData pet in UnitySingleton<PlayerManager>.Instance.MainPlayer.pets)
        {
            curEquip = pet.equips.Find(e => e.eID == equipID);
            if (curEquip != null)
                break;
        }
        if (curEquip == null)
            return false;
        gameObject.SetActive(true);
        return true;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
