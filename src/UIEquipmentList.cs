using UnityEngine;

/// <summary>
/// The equipment window's list of the player's equipment, shared by its tabs. Its rows are not
/// in this build: the list shows, for the tab it is shown for, and lists nothing.
/// </summary>
public class UIEquipmentList : MonoBehaviour
{
    /// <summary>
    /// The tab the list is shown for.
    /// </summary>
    public EquipUIType curType = EquipUIType.None;

    public void ShowByType(EquipUIType type)
    {
        curType = type;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the chosen goods again after it changed. The list has no rows in this build, so
    /// there is nothing to show again.
    /// </summary>
    public void RefreshCurGood()
    {
    }

    /// <summary>
    /// The goods (server id) the player picked to put in the tab's slot (from its row or the goods
    /// tip); 0 for none.
    /// </summary>
    public static uint WantPutInGoodID;
}
