using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bag window (id UIRolePackage): the main player's worn equipment, one Item_Good slot a slot
/// (EQUIP_POS 1 to 12, a tap opens its tip to take it off), and the bag as pages of Item_Good
/// slots, in the bag's order; a tap on a slot opens the goods' tip with the bag's actions. Its
/// storage part (UIDepot) opens beside the bag, and the bag's slots then offer to put goods in
/// storage while it has room. The bag redraws when bRefreshCurShow is set (the bag changed) and
/// turns its page by PageType (a drag over the slots, Item_DragPackage: 1 the page before, 2 the
/// page after).
/// </summary>
public class UI_Package : UIWindow
{
    public static bool bRefreshCurShow;
    public static int PageType;

    /// <summary>
    /// Slots on a page.
    /// </summary>
    public const int PageSize = 20;

    int curPage;
    readonly List<Item_Good> slots = new List<Item_Good>();
    readonly Item_Good[] equipSlots = new Item_Good[12];
    Item_DragPackage drag;
    UILabel labPage;
    UIDepot depot;

    public override void InitUI()
    {
        base.InitUI();
        drag = transform.FindChild("Grid").GetComponent<Item_DragPackage>();
        labPage = transform.FindChild("LabPage").GetComponent<UILabel>();
        depot = transform.FindChild("UIDepot").GetComponent<UIDepot>();
        MakeSlots(transform.FindChild("Grid/Item_Good"), slots);
        Transform template = transform.FindChild("Equip/Item_Equip");
        template.gameObject.SetActive(false);
        for (int i = 0; i < equipSlots.Length; i++)
        {
            GameObject slot = Instantiate(template.gameObject) as GameObject;
            slot.name = "Item_Equip" + (i + 1);
            slot.transform.parent = template.parent;
            slot.SetActive(true);
            equipSlots[i] = slot.GetComponent<Item_Good>();
            equipSlots[i].Init(GoodsPosType.EquipUI, true);
            // The tip's take-off button takes off the equipment of the slot tapped last.
            int pos = i + 1;
            UIEventListener.Get(slot).onClick = go => UnitySingleton<DataManager>.Instance.equipPos = pos;
        }
    }

    /// <summary>
    /// Makes a page of slots from the view's slot, named Item_Good1 on.
    /// </summary>
    public static void MakeSlots(Transform template, List<Item_Good> slots)
    {
        template.gameObject.SetActive(false);
        for (int i = 0; i < PageSize; i++)
        {
            GameObject slot = Instantiate(template.gameObject) as GameObject;
            slot.name = "Item_Good" + (i + 1);
            slot.transform.parent = template.parent;
            slot.SetActive(true);
            slots.Add(slot.GetComponent<Item_Good>());
        }
        template.parent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Shows the page of goods in the slots, each slot opening its tip from posType; returns the
    /// page shown, kept within the pages that size holds.
    /// </summary>
    public static int ShowPage(List<Item_Good> slots, List<Goods> goods, int size, int page, GoodsPosType posType, UILabel labPage)
    {
        int pages = Mathf.Max(1, (size + PageSize - 1) / PageSize);
        page = Mathf.Clamp(page, 0, pages - 1);
        for (int i = 0; i < slots.Count; i++)
        {
            int index = page * PageSize + i;
            slots[i].Init(posType, true);
            if (index < goods.Count)
                slots[i].SetData(goods[index]);
            else
                slots[i].ShowEmpty();
        }
        labPage.text = (page + 1) + "/" + pages;
        return page;
    }

    public override void Show()
    {
        base.Show();
        curPage = 0;
        depot.Hide();
        ShowPage();
    }

    void ShowPage()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        // Beside the storage the bag's goods offer to go in it, unless it is full.
        bool canPut = depot.gameObject.activeSelf && !UnitySingleton<DataManager>.Instance.StorageIsFull();
        drag.itemPosType = canPut ? GoodsPosType.Packet_Depot : GoodsPosType.Packet;
        curPage = ShowPage(slots, player.PackegGoods, player.MaxPackegItem_N, curPage, drag.itemPosType, labPage);
        for (int i = 0; i < equipSlots.Length; i++)
        {
            Goods goods;
            if (player.PlayerEquipment.TryGetValue((EQUIP_POS)(i + 1), out goods) && goods != null)
                equipSlots[i].SetData(goods);
            else
                equipSlots[i].ShowEmpty();
        }
    }

    void Update()
    {
        if (bRefreshCurShow)
        {
            bRefreshCurShow = false;
            ShowPage();
            if (depot.gameObject.activeSelf)
                depot.ShowPage();
        }
        if (PageType != 0)
        {
            curPage += PageType == 1 ? -1 : 1;
            PageType = 0;
            ShowPage();
        }
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_Depot":
                if (depot.gameObject.activeSelf)
                    depot.Hide();
                else
                    depot.Show();
                ShowPage();
                break;
        }
    }
}
