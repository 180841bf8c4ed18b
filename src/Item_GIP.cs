using UnityEngine;

//装备镶嵌显示
public class Item_GIP : MonoBehaviour 
{
    bool bInit = false;
    UITable tab;
    /// <summary>
    /// Four slot widgets, which must exist as children Item_GIP_B1 to Item_GIP_B4 under "Tabel".
    /// </summary>
    Item_GIP_BS[] items = new Item_GIP_BS[4];
    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        tab = transform.FindChild("Tabel").GetComponent<UITable>();
        for(int i = 0; i < 4; ++i)
        {
            items[i] = tab.transform.FindChild("Item_GIP_B" + (i + 1).ToString()).GetComponent<Item_GIP_BS>();
        }
    }


    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// stepLv unlocks level-gated holes; gs may be null, and then every open slot shows as empty.
    /// </summary>
    public void SetData(bool bShowInlay,Goods gs, int InlayEPos, int stepLv)
    {
        if (!bShowInlay)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);

        InitComponent();

        int cas = 0;

        // The stone info for the equip position must exist; its small icon is shared by all slots.
        InlayEInfo inLayStone = UnitySingleton<DataManager>.Instance.GetInlayStoneInfoByEquipPos(InlayEPos);
        string strs = inLayStone.smallIcon;

        // Holes are visited from 4 down to 1 while slots are filled from the first widget, so the
        // highest hole takes the first slot.
        for (int i = 3; i >= 0; -- i )
        {
            InlayHoleInfo info = UnitySingleton<DataManager>.Instance.GetInlayHoleByPos(i + 1);
            if (info == null)
                continue;

            // openType 1 holes appear only once stepLv reaches info.Value. Other openType values
            // except 2 are never shown.
            if (info.openType == 1 && info.Value <= stepLv)
            {
                if (gs != null)
                { 
                    // ServerVID names the addon that stores the gem goods id in this hole.
                    items[cas].SetData(gs.GetAddValue((EGOODS_ADDON_PRO)info.ServerVID),false,0,strs);
                }
                else
                {
                    items[cas].SetData(0, false, 0, strs);
                }
                cas++;
            }
            else if(info.openType == 2)
            {
                if (gs != null)
                {
                    // openType 2 holes always show; they are locked while membership index 102 has
                    // a count of zero, and info.Value is the level shown on the lock.
                    items[cas].SetData(gs.GetAddValue((EGOODS_ADDON_PRO)info.ServerVID), MyVip.GetVipCountByIndex(102) == 0, info.Value, strs);
                }
                else
                {
                    items[cas].SetData(0, MyVip.GetVipCountByIndex(102) == 0, info.Value, strs);
                }
                cas++;
            }
        }

        // Widgets not filled this pass are hidden so stale data from an earlier call does not
        // remain.
        for (int i = cas; i < 4; ++i)
        {
            items[i].SetHide();
        }

        // Table layout is rebuilt after slots change visibility.
        tab.repositionNow = true;
    }

}
