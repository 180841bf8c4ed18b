using UnityEngine;

/// <summary>
/// A row of a suit's bonuses: the pieces it takes and the properties it gives, green once that
/// many pieces are worn, grey before.
/// </summary>
public class Item_SuitPro : MonoBehaviour
{
    bool bInit = false;
    UILabel labPro;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labPro = transform.FindChild("Lab_Pro").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows the bonus, with sameCount pieces of the suit worn.
    /// </summary>
    public void SetData(SuitCountInfo info, int sameCount)
    {
        InitComponent();
        string text = "(" + info.Count + ")";
        for (int i = 0; i < info.pros.Count; i++)
            text += " " + UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(info.pros[i].Type, info.pros[i].Value);
        labPro.text = MyColor.GetColor(text, sameCount >= info.Count ? EMyColor.Green : EMyColor.GRAY);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
