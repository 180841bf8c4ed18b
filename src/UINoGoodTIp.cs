using UnityEngine;

/// <summary>
/// The no-goods tip, opened by UIManager.ShowNoGoodTip: the goods or currency the player lacks
/// (UIManager.noGoodTipIndex), by icon ("Item_Goods", a tap shows its goods tip) and name
/// ("LabName"), and, for a currency whose row names a way to get it (CurrencyInfo.goInfo), the
/// button that takes that way ("Btn_Go"). "Btn_Close" hides the tip.
/// </summary>
public class UINoGoodTIp : UIWindow
{
    GoWayInfo goWay;

    public override void Show()
    {
        base.Show();
        UIManager manager = UnitySingleton<UIManager>.Instance;
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(manager.noGoodTipIndex);
        transform.FindChild("Item_Goods").GetComponent<Item_Good>().SetData(gd, manager.noGoodTipNum);
        transform.FindChild("LabName").GetComponent<UILabel>().text = gd == null ? string.Empty : gd.GetName(true);
        goWay = null;
        foreach (int type in GameCurrency.currencyList)
        {
            CurrencyInfo info = GameCurrency.GetCurrency(type);
            if (info.GoodsIndex == manager.noGoodTipIndex)
                goWay = info.goInfo;
        }
        transform.FindChild("Btn_Go").gameObject.SetActive(goWay != null && goWay.OpenType != 0);
    }

    void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_Go":
                Hide();
                goWay.GoWay(0, null);
                break;
            case "Btn_Close":
                Hide();
                break;
        }
    }
}
