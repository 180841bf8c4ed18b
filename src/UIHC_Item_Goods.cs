using UnityEngine;

/// <summary>
/// A goods entry of the compose window (UIHeCheng): shows the goods' name (value is its table
/// Index); a click selects it.
/// </summary>
public class UIHC_Item_Goods : UIHC_Item_Base
{
    public override void SetData(int value, int index)
    {
        base.SetData(value, index);
        if (value > 0)
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(value);
            transform.FindChild("LabName").GetComponent<UILabel>().text = gd == null ? string.Empty : gd.GetName(true);
        }
    }

    void OnClick()
    {
        UIHeCheng window = GetComponentInParent<UIHeCheng>();
        if (window != null)
            window._OnClickGoods(this);
    }
}
