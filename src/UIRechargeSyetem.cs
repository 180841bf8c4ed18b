using UnityEngine;

/// <summary>
/// The recharge and VIP window (id UIRechargeSystem): a tab per page (UIRecSyetem_Type) with its
/// red dot, the recharge page (UIRecharge), the VIP page (UIVipSystem) and the month card page
/// (UIMonthRecharge). wantOpenUI is the page it is asked to open on; HaveRedTip tells whether it
/// has something waiting for the player (its red dot).
/// </summary>
public class UIRechargeSyetem : UIWindow
{
    public static UIRecSyetem_Type wantOpenUI = UIRecSyetem_Type.NULL;
    public static bool HaveRedTip;
    /// <summary>
    /// Set when a page's red dot changed, so the open window shows the dots again.
    /// </summary>
    public static bool bRefreshRed;
    /// <summary>
    /// The month card status the server last sent; null before any.
    /// </summary>
    public static Google.ProtocolBuffers.MSGS2C_MISC_MCARD_STATUS monthCardMsg;

    private bool bInit;
    private UIRecSyetem_Type curShowUIType;
    private UIRecharge uiRecharge;
    private UIVipSystem uiVip;
    private UIMonthRecharge uiMonth;
    private GameObject objRedMonth;

    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        uiRecharge = transform.FindChild("UIRecharge").GetComponent<UIRecharge>();
        uiVip = transform.FindChild("UIVipSystem").GetComponent<UIVipSystem>();
        uiMonth = transform.FindChild("UIMonthRecharge").GetComponent<UIMonthRecharge>();
        objRedMonth = transform.FindChild("Toggles/Toggle_Month/sprRedTip").gameObject;
    }

    public override void Show()
    {
        InitComponent();
        // A plain open shows the recharge page; the page asked for is used once.
        ShowByType(wantOpenUI == UIRecSyetem_Type.NULL ? UIRecSyetem_Type.RECHARGE : wantOpenUI);
        wantOpenUI = UIRecSyetem_Type.NULL;
        UpdateRedTip();
        base.Show();
    }

    private void ShowByType(UIRecSyetem_Type type)
    {
        if (curShowUIType == type)
            return;
        curShowUIType = type;
        // The pages of the other types are not in this build: their tab shows no page.
        SetPageShow(uiRecharge, type == UIRecSyetem_Type.RECHARGE);
        SetPageShow(uiVip, type == UIRecSyetem_Type.VIP);
        SetPageShow(uiMonth, type == UIRecSyetem_Type.MonthRecharge);
    }

    private static void SetPageShow(UIWindow page, bool show)
    {
        if (show)
            page.Show();
        else
            page.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the pages' red dots again (UIManager.ShowAllUIRedTip).
    /// </summary>
    public void UpdateRedTip()
    {
        if (!bInit)
            return;
        UIMonthRecharge.CheckRed();
        objRedMonth.SetActive(UIMonthRecharge.HaveRedTip);
    }

    public override void Hide()
    {
        // Reset so the next Show opens its page again.
        curShowUIType = UIRecSyetem_Type.NULL;
        base.Hide();
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Toggle_Recharge":
                ShowByType(UIRecSyetem_Type.RECHARGE);
                break;
            case "Toggle_VIP":
                ShowByType(UIRecSyetem_Type.VIP);
                break;
            case "Toggle_Month":
                ShowByType(UIRecSyetem_Type.MonthRecharge);
                break;
            case "Btn_Close":
                Hide();
                break;
        }
    }

    private void FixedUpdate()
    {
        if (bRefreshRed && bInit)
        {
            bRefreshRed = false;
            UpdateRedTip();
        }
    }
}
