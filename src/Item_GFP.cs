using UnityEngine;

public class Item_GFP : MonoBehaviour {



	/// <summary>
	/// pos is not used here; addons 750 to 769 are collected, and 770 is excluded.
	/// </summary>
	public void SetData(Goods gd,EQUIP_POS pos)
    {
        UILabel labPro = transform.Find("LabPro").GetComponent<UILabel>();

        System.Collections.Generic.List<PropertyBase> strList = new System.Collections.Generic.List<PropertyBase>();
        int startType = 750;
        int endType = 770;

        for (int i = startType; i < endType; ++i)
        {
            PropertyBase p = gd.GetAddon((EGOODS_ADDON_PRO)i);
            if (p != null)
            {
                strList.Add(p);
            }
        }

        // The panel is hidden when none of those addons exist on the goods.
        if (strList.Count == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }

        string str = string.Empty;
        for (int i = 0; i < strList.Count; ++i)
        {
            // Every line ends with a newline, including the last one.
            str += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(strList[i].Type, strList[i].Value) + "\n";
        }

        labPro.text = str;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a fixed localized placeholder instead of the stat list.
    /// </summary>
    public void UnKnown()
    {
        transform.Find("LabPro").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(150482);
        this.gameObject.SetActive(true);
    }
}
