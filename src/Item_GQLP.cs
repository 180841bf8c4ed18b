using UnityEngine;

//套装属性
public class Item_GQLP : MonoBehaviour 
{

    UILabel labName;
    UITable uTab;
    bool bInit = false;
    /// <summary>
    /// Three bonus rows, which must exist as Item_Pro1 to Item_Pro3 under "uiTabel".
    /// </summary>
    Item_SuitPro[] itemPro = new Item_SuitPro[3];
    void InitComponent()
    {
        if (bInit)
            return;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        uTab = transform.FindChild("uiTabel").GetComponent<UITable>();
        for (int i = 0; i < 3; ++i)
        {
            itemPro[i] = uTab.transform.FindChild("Item_Pro" + (i + 1)).GetComponent<Item_SuitPro>();
        }
    }

    public void SetData(int suitID)
    {
        InitComponent();
        SuitInfo info = UnitySingleton<DataManager>.Instance.GetSuitInfoByID(suitID);
        // Suit id 0 means no set, and the panel is hidden.
        if ( suitID == 0)
        {
            Hide();
            return;
        }
        this.gameObject.SetActive(true);

        labName.text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        // The count of matching pieces the main player wears decides which bonuses each row marks
        // as active.
        int c = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameSuitCount(suitID);
        for(int i = 0; i < 3; ++i)
        {
            // Only the first three set-bonus entries can be shown; unused rows are hidden.
            if (i < info.scil.Count)
            {
                itemPro[i].SetData(info.scil[i], c);
            }
            else
            {
                itemPro[i].Hide();
            }
        }

        uTab.repositionNow = true;
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
