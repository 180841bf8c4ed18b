using UnityEngine;
using System;

public class Item_GLP : MonoBehaviour
{
    UILabel labpro;
    UILabel labTip;
    bool bInit;
    BoxCollider co;
    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        labpro = transform.FindChild("LabPro").GetComponent<UILabel>();
        labTip = transform.FindChild("LabTip").GetComponent<UILabel>();
        co = GetComponent<BoxCollider>();
    }

    /// <summary>
    /// Shows legendary stats owned by an item; the panel is active only when at least one type in
    /// 2200 to 2300 inclusive exists.
    /// </summary>
    public void ShowLegendPro(System.Collections.Generic.List<PropertyBase> addInfo)
    {
        string text = string.Empty;

        InitCompent();

        labTip.text = UnitySingleton<DataManager>.Instance.GetString(501106);

         bool bHide = false;
        for (int i = 0; i < addInfo.Count; ++i)
        {
            if (addInfo[i].Type < 2200 || addInfo[i].Type > 2300)
                continue;
            if (!string.IsNullOrEmpty(text))
            {
                text += "\n";
            }
            bHide = true;
            // Legendary values are stored in tenths, so 125 is shown as 12.5.
            text += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(addInfo[i].Type, addInfo[i].Value/10.0f);
        }

        labpro.text = text;
        this.gameObject.SetActive(bHide);
        // The collider is resized to the new text so hover areas match.
        NGUITools.UpdateWidgetCollider(co, true);
    }

    /// <summary>
    /// Shows the configured legendary list for a quality and equip position, for items not yet
    /// owned.
    /// </summary>
    public void ShowLegendPro(int ql, int epos)
    {
        System.Collections.Generic.List<PropertyBase> addInfo = UnitySingleton<DataManager>.Instance.GetLegendListByConfig(ql, epos);
        string text = string.Empty;

        InitCompent();

        bool bHide = false;
        // The tip shows quality minus 3, so quality 5 displays 2.
        labTip.text = string.Format( UnitySingleton<DataManager>.Instance.GetString(500061), ql - 3);
        for (int i = 0; i < addInfo.Count; ++i)
        {
            if (addInfo[i].Type < 2200 || addInfo[i].Type > 2300)
                continue;
            if (!string.IsNullOrEmpty(text))
            {
                text += "\n";
            }
            bHide = true;

            // Each line is prefixed with a fixed localized string.
            text += UnitySingleton<DataManager>.Instance.GetString( 500060) + UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(addInfo[i].Type, addInfo[i].Value / 10.0f);
        }

        labpro.text = text;
        this.gameObject.SetActive(bHide);
        NGUITools.UpdateWidgetCollider(co, true);
    }

}
