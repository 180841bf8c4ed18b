using UnityEngine;

/// <summary>
/// One currency row: icon, current amount, description and an optional shortcut to where it is
/// earned.
/// </summary>
public class Item_GCurrency : MonoBehaviour
{
    int openUI_ID = 0;
    GoWayInfo goW;
    string openNPC = string.Empty;
    public void SetData(CurrencyInfo cInfo)
    {
        gameObject.SetActive(true);
        transform.FindChild("SprIcon").GetComponent<UISprite>().spriteName = cInfo.IconName;
        transform.FindChild("Lab_Num").GetComponent<UILabel>().text = GameCurrency.GetCurrency(cInfo.EMoneyType).ToString();
        transform.FindChild("Lab_Desc").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(cInfo._Desc);
        goW = cInfo.goInfo;
        // The shortcut only shows when a way exists with a non-zero open type.
        transform.FindChild("Btn_Go").gameObject.SetActive(goW != null && goW.OpenType != 0);
        openUI_ID = cInfo.OpenUIID;
        openNPC = cInfo.OpenNPC;
    }
    public void OpenUI()
    {
        if (goW != null && goW.GoWay(0,null))
        {
            // A successful shortcut flags the role main window to close.
            UIRoleMainCtrl.willCloseThis = true;
        }
    }
}

public class UIGameCurrency : UIWindow
{
    public override void Show()
    {
        base.Show();
        _SetData();
    }

    /// <summary>
    /// Clones the row template once for each visible currency, in place of the rows of the last
    /// Show.
    /// </summary>
    void _SetData()
    {
        GameObject cPrefab = transform.FindChild("Item_Currency").gameObject;
        UIGrid grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            Transform row = grid.transform.GetChild(i);
            row.parent = null;
            Destroy(row.gameObject);
        }
        int showNumI = 0;
        for (int i = 0, imax = GameCurrency.currencyList.Count; i < imax; i++)
        {
            CurrencyInfo cI = GameCurrency.GetCurrency(GameCurrency.currencyList[i]);
            if (cI == null || !cI.bShowInUI)
            {
                continue;
            }
            // Currencies tied to a locked function are hidden.
            if (cI.AppFID > 0 && !UnitySingleton<DataManager>.Instance.FunctionCanUse((uint)cI.AppFID, false))
            {
                continue;
            }
            showNumI++;
            Item_GCurrency itemCurrency = (Instantiate(cPrefab) as GameObject).GetComponent<Item_GCurrency>();

            itemCurrency.transform.parent = grid.transform;
            itemCurrency.transform.localPosition = Vector3.zero;
            itemCurrency.transform.localScale = Vector3.one;
            itemCurrency.SetData(cI);
            // Zero-padded names keep the grid's name sort in display order.
            itemCurrency.transform.name = "Item_Currency_" + Helper.IntToString(showNumI, 3);
        }
        grid.Reposition();
    }
}
