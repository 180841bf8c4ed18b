using UnityEngine;

/// <summary>
/// One currency slot: an icon plus an amount, and a click opens the goods tip for that currency's
/// item.
/// </summary>
public class ItemPricedUI : MonoBehaviour
{
    UISprite sprIcon;
    UILabel labNum;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        labNum = transform.FindChild("Label_Num").GetComponent<UILabel>();
    }

    private bool bInit = false;
    int goodIndex = 0;//物品对应ID
    /// <summary>
    /// -1 marks no valid currency, so Refresh then leaves the label untouched.
    /// </summary>
    int CurrencyType = -1;//显示的货币类型
    /// <summary>
    /// 点击
    /// </summary>
    public void OnClick()
    {
        // Only currencies backed by a goods entry have a tip to show.
        if (goodIndex>0)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex), GoodsPosType.OtherDefault, null);
        }
     
    }

    public void SetData(int moneyType)
    {
        CurrencyType = moneyType;
        InitComponent();
        goodIndex = 0;
        CurrencyInfo info = GameCurrency.GetCurrency(CurrencyType);
        if (null == info)
        {
            if (LOG.LogError) Debug.LogError("Not Find This currency " + (EMoneyList)CurrencyType);
            // An unknown type clears the slot instead of leaving a previous amount shown.
            CurrencyType = -1;
            sprIcon.spriteName = string.Empty;
            labNum.text = string.Empty;
            return;
        }
        goodIndex = info.GoodsIndex;
        sprIcon.spriteName = info.IconName;
        Refresh();

    }

    public void Refresh()
    {
        InitComponent();
        if (CurrencyType!=-1)
        {
            // Types 51, 52 and 53 are read from gold, gem and coupon fields; any other type above
            // 50 shows 0, and types up to 50 go through the money list lookup.
            if (CurrencyType>50)
            {
                #region 直接读取 赋值
                if (CurrencyType == 51)
                {
                    labNum.text = GameCurrency.Gold.ToString();
                }
                else if (CurrencyType == 52)
                {
                    labNum.text = GameCurrency.Gem.ToString();
                }
                else if (CurrencyType == 53)
                {
                    labNum.text = GameCurrency.Coupons.ToString();
                }
                else
                    labNum.text = "0";
                #endregion
            }
            else
            {
                labNum.text = GameCurrency.GetCurrency((EMoneyList)CurrencyType).ToString();
            }
        }
    }
}

/// <summary>
/// Strip of three currency slots with an optional add-gem button.
/// </summary>
public class Item_Price3 : MonoBehaviour
{

    private bool bInit = false;
    GameObject btnAdd;
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        for (int i = 0; i < 3; i++)
        {
            items[i] = transform.FindChild("Item_Currency" + (i + 1).ToString()).GetComponent<ItemPricedUI>();
        }
        btnAdd = transform.FindChild("Btn_AddGem").gameObject;
    }
    /// <summary>
    /// 初始化 需要放在组件之后  主界面线调用
    /// </summary>
    public void Init()
    {
        InitCompent();
        // Default order is gold, coupons, gem, using the types Refresh maps to those fields.
        SetCurrencys(51, 53, 52);
        btnAdd.SetActive(DataManager.AppConfig.FunctionCanUse(2));

    }

    public void bShowAddButton(bool bShow)
    {
        InitCompent();
        btnAdd.SetActive(bShow);
    }

    ItemPricedUI[] items = new ItemPricedUI[3];

    public void SetCurrency(int pos, int currecyType)
    {
        // Out-of-range slots are ignored rather than throwing.
        if (pos > 2 || pos < 0)
            return;
        items[pos].SetData(currecyType);
    }
    /// <summary>
    /// 货币类型 赋值
    /// </summary>
    /// <param name="cType1"></param>
    /// <param name="cType2"></param>
    /// <param name="cType3"></param>
    public void SetCurrencys(int cType1, int cType2, int cType3)
    {

        items[0].SetData(cType1);
        items[1].SetData(cType2);
        items[2].SetData(cType3);
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    public void RefreshData()
    {
        InitCompent();
        for (int i = 0; i < 3; i++)
        {
            items[i].Refresh();
        }
    }

    public void Recharge()
    {
        UnitySingleton<UIManager>.Instance.OpenRecharge();
    }
}
