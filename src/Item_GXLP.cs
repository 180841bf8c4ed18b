using UnityEngine;

public class Item_GXLP : MonoBehaviour 
{
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Lists recast addons with types from 6150 to 6200 inclusive on an owned item; the panel stays
    /// hidden if there are none.
    /// </summary>
    public void SetData(Goods gs,bool bShowRecast)
    {
        if(!bShowRecast)
        {
            Hide();
            return;
        }

        string text = string.Empty;

        bool bActive = false;

        // Line order follows the enumeration order of the Addons dictionary.
        foreach(var p in gs.Addons.Values)
        {
            if (p.Type >= 6150 && p.Type <= 6200)
            {
                bActive = true;
                if (!string.IsNullOrEmpty(text))
                {
                    text += "\n";
                }
                text += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(p.Type, p.Value);
            }
        }

        // The label is filled after activation, and the collider is then refit to the new text.
        this.gameObject.SetActive(bActive);
        transform.Find("LabPro").GetComponent<UILabel>().text = text;
        NGUITools.UpdateWidgetCollider(this.gameObject, true);
    }

    /// <summary>
    /// Same filter as the instance overload, but it reads the template's recastInfo list in its own
    /// order.
    /// </summary>
    public void SetData(GoodsData gs, bool bShowRecast)
    {
        if (!bShowRecast)
        {
            Hide();
            return;
        }

        string text = string.Empty;

        bool bActive = false;

        for (int i = 0; i < gs.recastInfo.Count; ++i )
        {
            if (gs.recastInfo[i].Type >= 6150 && gs.recastInfo[i].Type <= 6200)
            {
                bActive = true;
                if (!string.IsNullOrEmpty(text))
                {
                    text += "\n";
                }
                text += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(gs.recastInfo[i].Type, gs.recastInfo[i].Value);
            }		
        }

        this.gameObject.SetActive(bActive);
        transform.Find("LabPro").GetComponent<UILabel>().text = text;
        NGUITools.UpdateWidgetCollider(this.gameObject, true);
    }


    /// <summary>
    /// Shows a placeholder with the quality filled into the localized text instead of actual recast
    /// stats.
    /// </summary>
    public void UnKnown(int quality)
    {
        transform.Find("LabPro").GetComponent<UILabel>().text = string.Format( UnitySingleton<DataManager>.Instance.GetString(150735), quality);
        this.gameObject.SetActive(true);
    }
}
