using UnityEngine;

/// <summary>
/// One row of the goods tip's list of ways to obtain the goods (UIGoodsWay): the way's text.
/// </summary>
public class ItemGWayInfo : MonoBehaviour
{
    /// <summary>
    /// Shows that way; a way the link table does not hold (null) hides the row.
    /// </summary>
    public void SetData(LinkInfo info)
    {
        if (info == null)
        {
            Hide();
            return;
        }
        transform.FindChild("LabName").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
