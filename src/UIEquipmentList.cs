using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment window's list of the main player's worn equipment, shared by its tabs: one
/// Item_EQList row a worn piece, in slot order, cloned from the row its view holds. A tap on a
/// row (or the goods tip's put button) names the goods in WantPutInGoodID; the list then marks
/// that row and hands the goods to the open tab (UIEquipment.PutInGoods).
/// </summary>
public class UIEquipmentList : MonoBehaviour
{
    /// <summary>
    /// The tab the list is shown for.
    /// </summary>
    public EquipUIType curType = EquipUIType.None;

    /// <summary>
    /// The goods (server id) whose row is marked; 0 for none.
    /// </summary>
    uint curCheckID;

    readonly List<Item_EQList> rows = new List<Item_EQList>();

    public void ShowByType(EquipUIType type)
    {
        curType = type;
        curCheckID = 0;
        gameObject.SetActive(true);
        ShowRows();
    }

    /// <summary>
    /// The row kind (Item_EQList.SetUIType) of each tab: 1 upgrade, 2 inlay, 3 and 5 the suits.
    /// </summary>
    int RowType()
    {
        switch (curType)
        {
            case EquipUIType.Upgrade:
                return 1;
            case EquipUIType.Inlay:
                return 2;
            case EquipUIType.Suit_1:
                return 3;
            case EquipUIType.Suit_2:
                return 5;
        }
        return 0;
    }

    void ShowRows()
    {
        Transform template = transform.FindChild("Grid/Item_EQList");
        template.gameObject.SetActive(false);
        Dictionary<EQUIP_POS, Goods> equipment = UnitySingleton<PlayerManager>.Instance.MainPlayer.PlayerEquipment;
        List<EQUIP_POS> slots = new List<EQUIP_POS>(equipment.Keys);
        slots.Sort();
        int n = 0;
        foreach (EQUIP_POS pos in slots)
        {
            if (equipment[pos] == null)
                continue;
            if (rows.Count <= n)
            {
                GameObject row = Instantiate(template.gameObject) as GameObject;
                row.name = "Item_EQList" + (n + 1);
                row.transform.parent = template.parent;
                rows.Add(row.GetComponent<Item_EQList>());
            }
            rows[n].SetUIType(RowType());
            rows[n].SetData(equipment[pos], curCheckID);
            n++;
        }
        for (int i = n; i < rows.Count; i++)
            rows[i].Hide();
        template.parent.GetComponent<UIGrid>().Reposition();
    }

    void Update()
    {
        if (WantPutInGoodID == 0)
            return;
        curCheckID = WantPutInGoodID;
        WantPutInGoodID = 0;
        for (int i = 0; i < rows.Count; i++)
            rows[i].SetCheck(curCheckID);
        UIEquipment window = transform.parent.GetComponent<UIEquipment>();
        if (window != null)
            window.PutInGoods(curCheckID);
    }

    /// <summary>
    /// Shows the rows again after their goods changed.
    /// </summary>
    public void RefreshCurGood()
    {
        for (int i = 0; i < rows.Count; i++)
            rows[i].RefreshItem(curCheckID);
    }

    /// <summary>
    /// The goods (server id) the player picked to put in the tab's slot (from its row or the goods
    /// tip); 0 for none.
    /// </summary>
    public static uint WantPutInGoodID;
}
