using UnityEngine;

public class Item_GEP : MonoBehaviour {

	public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// canFuMo false hides the panel before any data is read, so gd may be null in that case.
    /// </summary>
    public void SetData(Goods gd,bool canFuMo)
    {
        if(!canFuMo)
        {
            Hide();
            return;
        }

        System.Collections.Generic.List<string> strList = new System.Collections.Generic.List<string>(UnitySingleton<DataManager>.Instance.GetEnchantStringList(gd,true,0));

        // The panel is hidden when no enchant text exists.
        if (strList.Count == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }

        string str = string.Empty;
        for (int i = 0; i < strList.Count; ++i)
        {
            str += strList[i];
            // Entries are joined with single spaces and no trailing space.
            if (strList.Count > 1 && i < strList.Count - 1)
                str += " ";
        }

        transform.Find("LabPro").GetComponent<UILabel>().text = str;
        this.gameObject.SetActive(true);
    }
}
