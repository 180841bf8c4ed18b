using UnityEngine;

/// <summary>
/// Equipment window with tabs for upgrade, refine, inlay and suits; it owns the shared equipment
/// list.
/// </summary>
public class UIEquipment : UIWindow
{
    /// <summary>
    /// Set from outside, for example by SetGoWayInfo, to pick the tab on the next Show. None falls
    /// back to Upgrade.
    /// </summary>
    public static EquipUIType openType = EquipUIType.Upgrade;

    bool bInit;

    private EquipUIType curType;

    private UIEquipmentList upl;

    private UIUpgrade uiUpgrade;
    private UIInlay uiInlay;
    private UIRefine uirefine;
    private UIEquipSuit uiSuit;//套装
    private UIEnchant uiEnchant;

    private GameObject uiHelp;
    private UILabel labTip;
    private UILabel labDes;

    /// <summary>
    /// Static flags let other code ask for a refresh without a reference to this window.
    /// FixedUpdate acts on each flag and then clears it.
    /// </summary>
    public static bool bRefreshRedTip = false;

    public static bool showRefineTip = false; //服务器返回的重铸提示

    public static bool bRefreshInlayGood = false;

    private Transform tranCheck;

    private GameObject RedUpgrade;
    private GameObject RedRefine;
    private GameObject RedInlay;
    private GameObject RedTaoZhuang;


    /// <summary>
    /// Lock icons are set once here from the function-enabled check and do not refresh while the
    /// window stays open.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;
        bInit = true;


        uiUpgrade = this.transform.FindChild("UIUpgrade").GetComponent<UIUpgrade>();
        uiInlay = this.transform.FindChild("UIInlay").GetComponent<UIInlay>();
        uirefine = this.transform.FindChild("UIRefine").GetComponent<UIRefine>();
        uiSuit = this.transform.FindChild("UISuit").GetComponent<UIEquipSuit>();
        uiEnchant = this.transform.FindChild("UIEnchant").GetComponent<UIEnchant>();

        uiHelp = this.transform.FindChild("UIEquipHelp").gameObject;
        labTip = this.transform.FindChild("UIEquipHelp/Label_tip").GetComponent<UILabel>();
        labDes = this.transform.FindChild("UIEquipHelp/Label_des").GetComponent<UILabel>();

        RedUpgrade = this.transform.FindChild("BtnList/Btn_Upgrade/Icon_red").gameObject;
        RedInlay = this.transform.FindChild("BtnList/Btn_Inlay/Icon_red").gameObject;
        RedRefine = this.transform.FindChild("BtnList/Btn_XiLian/Icon_red").gameObject;
     
        this.transform.FindChild("BtnList/Btn_Inlay/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_XIANGQIANSHI, false));
        this.transform.FindChild("BtnList/Btn_TaoZhuang/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_MORESUITS, false));
        this.transform.FindChild("BtnList/Btn_XiLian/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_CHONGZHU, false));
        upl = this.transform.FindChild("UIEquipList").GetComponent<UIEquipmentList>();

        tranCheck = this.transform.FindChild("BtnList/Checkmark");
    }

    /// <summary>
    /// Inlay takes no part in this alert, and ShowRed always hides its marker.
    /// </summary>
    public static bool RedTip
    {
        get
        {
            return UIUpgrade.RedTip || UIRefine.RedTip;
        }
    }


    //检查和刷新所有
    public static void CheckEquipment()
    {
        UIUpgrade.CheckUpgrade();
        UIRefine.CheckEquipCanRefine();
        DataManager.Instance.CheckOneThingCanDo((int)DataManager.CanDoThingType.eCdtEquip);
    }
    public void ShowRed()
    {
        RedUpgrade.SetActive(UIUpgrade.RedTip);
        RedInlay.SetActive(false);
        RedRefine.SetActive(UIRefine.RedTip);
    }
    public override void Show()
    {
        if (openType == EquipUIType.None)
        {
            openType = EquipUIType.Upgrade;
        }
        // If openType equals the current tab, ShowByType returns early and the tab is not shown
        // again.
        ShowByType(openType);
        ShowRed();
        base.Show();
    }
    public override void Hide()
    {
        CloseCurUIByType();
        // Forgets the tab, so that the next Show shows it again.
        curType = EquipUIType.None;
        base.Hide();
    }
    public override void InitUI()
    {
        Init();
        base.InitUI();
    }
    public void Close()
    {
        Hide();
    }

    public void ShowHelp()
    {
        uiHelp.SetActive(true);

        string strTip = string.Empty;
        string strDes = string.Empty;
        switch (curType)
        {
            case EquipUIType.Upgrade:
                strTip = UnitySingleton<DataManager>.Instance.GetString(150061);
                strDes = UnitySingleton<DataManager>.Instance.GetString(150062);
                break;
            case EquipUIType.UIRefine:
                strTip = UnitySingleton<DataManager>.Instance.GetString(100257);
                strDes = UnitySingleton<DataManager>.Instance.GetString(100258);
                break;
            case EquipUIType.Inlay:
                strTip = UnitySingleton<DataManager>.Instance.GetString(150291);
                strDes = UnitySingleton<DataManager>.Instance.GetString(150292);
                break;
        }

        labTip.text = strTip;
        labDes.text = strDes;
    }

    public void HideHelp()
    {
        uiHelp.SetActive(false);
    }

    /// <summary>
    /// Skipped before Init, because the tab references are still null then.
    /// </summary>
    private void CloseCurUIByType()
    {
        if (!bInit)
            return;

        switch (curType)
        {
            case EquipUIType.Upgrade:
                uiUpgrade.Hide();
                break;
            case EquipUIType.Inlay:
                uiInlay.Hide();
                break;
            case EquipUIType.UIRefine:
                uirefine.HIde();
                break;
            case EquipUIType.Suit_1:
                uiSuit.Hide();
                break;
            case EquipUIType.Enchant:
                uiEnchant.Hide();
                break;
        }
    }

    public void ShowByType(EquipUIType type)
    {
        // Clicking the active tab does nothing.
        if (curType == type)
            return;
        HideHelp();
        CloseCurUIByType();
        curType = type;
        // Tab buttons are 90 units apart, starting at enum value 1. For example, value 3 puts the
        // checkmark at y = -180.
        tranCheck.localPosition = new Vector3(0, -90 * ((int)type - 1), 0);

        switch (type)
        {
            case EquipUIType.Upgrade:
                uiUpgrade.Show();
                upl.ShowByType(curType);
                break;
            case EquipUIType.Inlay:
                upl.ShowByType(curType);
                uiInlay.Show();
                break;
            case EquipUIType.UIRefine:
                // Refine hides the shared equipment list; the other tabs show it filtered by type.
                upl.gameObject.SetActive(false);
                uirefine.Show();
                break;
            case EquipUIType.Suit_1:
                upl.ShowByType(curType);
                uiSuit.Show(1);
                break;
            case EquipUIType.Enchant:
                // The enchant tab shows its scheme list in the equipment list's place until a
                // scheme is put in.
                upl.ShowByType(curType);
                uiEnchant.Show();
                break;

        }

    }
    public void ShowStone()
    {
    }

    public void EquipStoneChecked(int pos)
    {
    }

    public void UpdateInlay(int type)
    {
    }

    /// <summary>
    /// Red-tip state is refreshed before the upgrade panel draws the new goods.
    /// </summary>
    public void ShowUpgradeGoods(MSGS2C_UPGRADEINFO msg)
    {
        UIUpgrade.CheckUpgrade();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
        ShowRed();
        uiUpgrade.ShowUpgradeGoods(msg);
    }

    public void ShowUpgradeResult()
    {
        uiUpgrade.ShowResult();
    }

    public void ShowSuit1()
    {
        uiSuit.Show(1);
        upl.ShowByType(EquipUIType.Suit_1);
    }

    public void ShowSuit2()
    {
        uiSuit.Show(2);
        upl.ShowByType(EquipUIType.Suit_2);
    }

    public void ShowEquip(bool bShow)
    {
        upl.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Puts the equipment picked in the list (UIEquipmentList.WantPutInGoodID) in the open tab:
    /// the suit tab shows its suit, the enchant tab takes it as the gear to enchant.
    /// </summary>
    public void PutInGoods(uint goodsID)
    {
        switch (curType)
        {
            case EquipUIType.Suit_1:
            case EquipUIType.Suit_2:
                UIEquipSuit.WantShowGoods = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipmentByID(goodsID);
                break;
            case EquipUIType.Enchant:
                uiEnchant.PutEquip(goodsID);
                break;
        }
    }

    void FixedUpdate()
    {
        // The flag is cleared even when the refine tab is hidden, so the retry is dropped rather
        // than queued.
        if(showRefineTip)
        {
            showRefineTip = false;
            if(uirefine.gameObject.activeSelf)
            {
                uirefine.ContinueTryRefine();
            }
        }
        if (bRefreshInlayGood)
        {
            upl.RefreshCurGood();
            uiInlay.RefreshCurGood();     
            bRefreshInlayGood = false;
        }

        // ShowRed needs Init's references; the flag stays set until the window has been set up.
        if (bRefreshRedTip && bInit)
        {
            ShowRed();
            bRefreshRedTip = false;
        }
    }

    public void _OnClick(string name)
    {
        switch(name)
        {
            case "Btn_Upgrade":
                ShowByType(EquipUIType.Upgrade);
                break;
            case "Btn_XiLian":
                 // Passing true to FunctionCanUse here, unlike in Init, is what separates a click
                 // on a locked tab from the silent check.
                 if(!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_CHONGZHU,true))
                     return;
                ShowByType(EquipUIType.UIRefine);
                break;
            case "Btn_Inlay":
                if (!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_XIANGQIANSHI, true))
                     return;
                 ShowByType(EquipUIType.Inlay);
                break;
            case "Btn_TaoZhuang":
                if (!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)SYSTEM_ENABLE_FUNCTION.SYSTEM_ENABLE_FUNCTION_MORESUITS, true))
                    return;
                ShowByType(EquipUIType.Suit_1);
                break;
            case "Btn_Enchant":
                ShowByType(EquipUIType.Enchant);
                break;
        }
    }

    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {
        // Takes effect at the next Show.
        openType = (EquipUIType)gwInfo.SpecialType;
    }
}
