using UnityEngine;

/// <summary>
/// The pet window's list of the pet equipment for one slot (UIPetDetailInfo's UIPetGoods). The
/// list's entries (the bag's pet equipment) are not in this build; it holds the slot it lists.
/// </summary>
public class UIPetEquipList : MonoBehaviour
{
    /// <summary>
    /// The slot listed, 1-based (PETEQUIP_POS).
    /// </summary>
    private int curShowType = 0;

    /// <summary>
    /// Shows the list for that slot.
    /// </summary>
    public void Show(int sType)
    {
        SetCurShowType(sType);
        ReFreshByType();
    }

    public void SetCurShowType(int sType)
    {
        curShowType = sType;
    }

    /// <summary>
    /// Shows the list again for the slot it holds.
    /// </summary>
    public void ReFreshByType()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
