using UnityEngine;

/// <summary>
/// A property row of the mount windows: the property's name, the mount's value of it, and what a
/// next level or another look would change it by.
/// </summary>
public class Item_RideProInfo : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    UILabel labValue;
    UILabel labAdd;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labValue = transform.FindChild("LabValue").GetComponent<UILabel>();
        labAdd = transform.FindChild("LabAdd").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows the property of that type (its index in the property table) and its value, with no
    /// change.
    /// </summary>
    public void SetData(int type, int value)
    {
        SetData(type, value, 0);
    }

    /// <summary>
    /// Shows the property of that type and its value, and the change addValue when it is not 0:
    /// green when it adds, red when it takes away.
    /// </summary>
    public void SetData(int type, int value, int addValue)
    {
        InitComponent();
        gameObject.SetActive(true);
        DataManager data = UnitySingleton<DataManager>.Instance;
        labName.text = data.GetAddtionProName(type);
        labValue.text = data.GetAddtionProValue(type, value, 1);
        if (addValue > 0)
            labAdd.text = MyColor.GetColor("+" + data.GetAddtionProValue(type, addValue, 1), EMyColor.Green);
        else if (addValue < 0)
            labAdd.text = MyColor.GetColor(data.GetAddtionProValue(type, addValue, 1), EMyColor.Red);
        else
            labAdd.text = string.Empty;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
