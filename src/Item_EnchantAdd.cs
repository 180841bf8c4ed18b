using UnityEngine;

/// <summary>
/// A panel of the enchant tab (UIEnchant) listing the enchants of a goods (DataManager's
/// GetEnchantStringList), with a line of tip under them.
/// </summary>
public class Item_EnchantAdd : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the goods' enchants, one a line (none for a null goods), and clears the tip.
    /// </summary>
    public void ShowData(Goods gs)
    {
        gameObject.SetActive(true);
        string text = string.Empty;
        if (gs != null)
            text = string.Join("\n", UnitySingleton<DataManager>.Instance.GetEnchantStringList(gs, true, 0));
        transform.FindChild("LabPro").GetComponent<UILabel>().text = text;
        transform.FindChild("LabTip").GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// Shows the text of that string id as the tip.
    /// </summary>
    public void ShowTip(int stringID)
    {
        transform.FindChild("LabTip").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(stringID);
    }
}
