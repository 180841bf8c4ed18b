using UnityEngine;

/// <summary>
/// A row of the genie's properties: the property's name and its value.
/// </summary>
public class ItemGeniePro : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    UILabel labValue;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labValue = transform.FindChild("Lab_Value").GetComponent<UILabel>();
    }

    public void SetData(string name, string value)
    {
        InitComponent();
        labName.text = name;
        labValue.text = value;
    }

    /// <summary>
    /// The name is the string of nameID.
    /// </summary>
    public void SetData(int nameID, string value)
    {
        SetData(UnitySingleton<DataManager>.Instance.GetString(nameID), value);
    }
}
