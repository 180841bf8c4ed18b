using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The recharge page of the recharge window: a row per product of the recharge table
/// (DataManager.rechargeConfig), whose tap pays for it through the SDK (SDKManager.PayOrder).
/// </summary>
public class UIRecharge : UIWindow
{
    /// <summary>
    /// Set when a recharge arrived, so the page shows it again; bRefreshVIP when the VIP part is
    /// to be shown again.
    /// </summary>
    public static bool bRefreshUI;
    public static bool bRefreshVIP;

    private readonly List<GameObject> itemList = new List<GameObject>();

    /// <summary>
    /// Works out the page's red dot again. The recharge rewards and their data are not in this
    /// build, so there is nothing to work it out from.
    /// </summary>
    public static void CheckRed()
    {
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        ShowItemList();
    }

    /// <summary>
    /// Clones the row (Item_Recharge) into the grid as Item_Recharge_N, N from 1, one per product.
    /// </summary>
    private void ShowItemList()
    {
        List<RechargeInfo> products = UnitySingleton<DataManager>.Instance.rechargeConfig.qualityList;
        Transform grid = transform.FindChild("Grid");
        GameObject itemBase = transform.FindChild("Item_Recharge").gameObject;
        for (int i = itemList.Count; i < products.Count; i++)
        {
            GameObject item = Instantiate(itemBase) as GameObject;
            item.transform.parent = grid;
            item.name = "Item_Recharge_" + (i + 1);
            itemList.Add(item);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetActive(i < products.Count);
            if (i >= products.Count)
                continue;
            itemList[i].transform.FindChild("Lab_Name").GetComponent<UILabel>().text = products[i].productShowName;
            itemList[i].transform.FindChild("Lab_Price").GetComponent<UILabel>().text = products[i].price.ToString();
            itemList[i].transform.FindChild("Lab_Gem").GetComponent<UILabel>().text = products[i].GemNum.ToString();
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// A row's tap: pays for its product. The order and its notice address are the SDK's to make.
    /// </summary>
    public void Pay(string itemName)
    {
        int index = int.Parse(itemName.Replace("Item_Recharge_", string.Empty)) - 1;
        SDKManager.PayOrder(UnitySingleton<DataManager>.Instance.rechargeConfig.qualityList[index].productName, string.Empty, string.Empty, string.Empty);
    }

}
