using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The storage part of the bag window (UI_Package): DataManager's storage as pages of Item_Good
/// slots; a tap on a slot opens the goods' tip with the storage's actions (take out). Its page
/// turns by PageType (changePage, a drag over its slots).
/// </summary>
public class UIDepot : MonoBehaviour
{
    /// <summary>
    /// The page the list turns to: 1 up, 2 down, 0 none.
    /// </summary>
    public static int PageType;

    public static void changePage(bool bPageUp)
    {
        PageType = bPageUp ? 1 : 2;
    }

    int curPage;
    readonly List<Item_Good> slots = new List<Item_Good>();
    UILabel labPage;

    void Init()
    {
        if (slots.Count > 0)
            return;
        labPage = transform.FindChild("LabPage").GetComponent<UILabel>();
        transform.FindChild("Grid").GetComponent<Item_DragPackage>().itemPosType = GoodsPosType.Depot;
        UI_Package.MakeSlots(transform.FindChild("Grid/Item_Good"), slots);
    }

    public void Show()
    {
        Init();
        gameObject.SetActive(true);
        curPage = 0;
        ShowPage();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowPage()
    {
        DataManager data = UnitySingleton<DataManager>.Instance;
        curPage = UI_Package.ShowPage(slots, data.DepotGoods, data.MaxStorageNum, curPage, GoodsPosType.Depot, labPage);
    }

    void Update()
    {
        if (PageType != 0)
        {
            curPage += PageType == 1 ? -1 : 1;
            PageType = 0;
            ShowPage();
        }
    }
}
