using UnityEngine;

/// <summary>
/// A type or sub type button of the compose window (UIHeCheng): shows the type's name; a click
/// selects it. Main and sub types are numbered apart (the compose table), so the value tells
/// which list the button is in.
/// </summary>
public class UIHC_Item_Type : UIHC_Item_Base
{
    public override void SetData(int value, int index)
    {
        base.SetData(value, index);
        if (value > 0)
            transform.FindChild("LabName").GetComponent<UILabel>().text = DataManager.GetComposeUIName(value);
    }

    void OnClick()
    {
        UIHeCheng window = GetComponentInParent<UIHeCheng>();
        if (window == null)
            return;
        if (DataManager.GetComposeUIList().Contains(value))
            window._OnClickType(this);
        else
            window._OnClickSubType(this);
    }
}
