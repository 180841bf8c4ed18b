using UnityEngine;
using Module.Log;

/// <summary>
/// Tab container for the character screens. State is static so other code can pick the tab to open
/// or request a close before an instance exists.
/// </summary>
public class UIRoleMainCtrl : UIWindow
{
    Transform tranCheck;
    /// <summary>
    /// Set from elsewhere to close this window on its next Update.
    /// </summary>
    public static bool willCloseThis = false;
    public static bool bRefreshRedTip = false;
    GameObject objMedalTip;
	GameObject objPropertyTip;
	GameObject objRideTip;
    bool bInit = false;

    /// <summary>
    /// True from an open request until its OnUIOpen callback; blocks further tab switches in
    /// between.
    /// </summary>
    static bool nowHaveUIOpen = false;
    static int curOpenUIID;
    static EMainUIType curShowType = EMainUIType.Unknow;
    public static EMainUIType OpenUIOnShow = EMainUIType.Unknow;
    static int sub_type_id = 0;
    public override void InitUI()
    {
        InitCompent();
        base.InitUI();
    }
    /// <summary>
    /// Remembers which tab and sub-tab to open the next time Show runs.
    /// </summary>
    internal static void SetGoWayInfo(GoWayInfo info)
    {
        OpenUIOnShow = (EMainUIType)info.SpecialType;
        sub_type_id = info.SpecialType2;
    }
    public static void SetGoWayInfo()
    {

    }
    void SetRedTip()
    {
        if (bInit)
        {
            objMedalTip.SetActive(UIMedal.HaveRedTip);
			objRideTip.SetActive(UIRideSystem.HaveRedTip);
			objPropertyTip.SetActive(UIRoleProperty.HaveRedTip);
        }
    }
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        tranCheck = transform.FindChild("Checkmark");
        objMedalTip = transform.FindChild("Toggles/ToggleMedal/sprRedTip").gameObject;
		objPropertyTip = transform.FindChild("Toggles/ToggleProperty/sprRedTip").gameObject;
		objRideTip = transform.FindChild("Toggles/ToggleRide/sprRedTip").gameObject;
    }
    /// <summary>
    /// 24 and 34 are the function unlock ids for mounts and medals; the same ids gate the toggle
    /// clicks.
    /// </summary>
    void ShowLockState()
    {
        transform.FindChild("Toggles/ToggleRide/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse(24, false));
        transform.FindChild("Toggles/ToggleMedal/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse(34, false));
    }

    /// <summary>
    /// Closes the current tab and the package window, then resets the static state so the next Show
    /// starts fresh.
    /// </summary>
    public override void Hide()
    {
        UnitySingleton<UIManager>.Instance.HideItemPirce();
        CloseCurUI(true);
        if (curOpenUIID != 0)
        {
            UnitySingleton<UIManager>.Instance.CloseUIByID(curOpenUIID);
        }
        curShowType = EMainUIType.Unknow;
        nowHaveUIOpen = false;        
        base.Hide();
    }


    /// <summary>
    /// Defaults to the stats tab; OpenUIOnShow is consumed so it applies to one Show only.
    /// </summary>
    public override void Show()
    {
        base.Show();
        ShowLockState();
		if(OpenUIOnShow == EMainUIType.Unknow)
			OpenUIOnShow = EMainUIType.UIRoleProperty;
        OpenUIByType(OpenUIOnShow);
        OpenUIOnShow = EMainUIType.Unknow;
        SetRedTip();
    }
    /// <summary>
    /// Fires when the requested sub-window has opened. It closes the previous tab first, which is
    /// why the switch happens here and not when the request is made.
    /// </summary>
    static void OnUIOpen(int UIID)
    {
        if (curShowType != EMainUIType.Unknow)
        {
            CloseCurUI();
        }
        // Cleared so Hide no longer closes the new sub-window by id.
        curOpenUIID = 0;
        switch ((UI_ID_NAME)UIID)
        {
            case UI_ID_NAME.UIRoleProperty:
                {
                    TypeUIIsOpen(EMainUIType.UIRoleProperty);
                    UnitySingleton<UIManager>.Instance.SetDefaultCurrency();
                    break;
                }
            case UI_ID_NAME.UIMedal:
                {
                    TypeUIIsOpen(EMainUIType.UIMedel);
                    UnitySingleton<UIManager>.Instance.SetDefaultCurrency();
                    break;
                }
            case UI_ID_NAME.UIRideSystem:
                {
                    TypeUIIsOpen(EMainUIType.UIRide);
                    UnitySingleton<UIManager>.Instance.SetDefaultCurrency();
                    break;
                }
            case UI_ID_NAME.UIFashion:
                {
                    TypeUIIsOpen(EMainUIType.UIFashion);
                    UnitySingleton<UIManager>.Instance.SetDefaultCurrency();
                    break;
                }
        }
        // Check mark movement goes through Update, because this static callback has no instance to
        // work with.
        bSetCheck = true;
    }

    static void CloseCurUI(bool closePackage = false)
    {
        switch (curShowType)
        {
            case EMainUIType.UIRoleProperty:
                {
                    UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIRoleProperty);
                    break;
                }
            case EMainUIType.UIMedel:
                {
                    UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIMedal);
                    break;
                }
            case EMainUIType.UIFashion:
                {
                    UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIFashion);
                    break;
                }
            case EMainUIType.UIRide:
                {
                    UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UIRideSystem, false);
                    break;
                }
        }
        if (closePackage)
        {
            UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIPackage);
        }
    }
    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_CloseUI":
                {
                    this.Hide();
                    break;
                }
            case "ToggleProperty":
                {
                    OpenUIByType(EMainUIType.UIRoleProperty);
                    break;
                }
            case "ToggleMedal":
                {
                    if (UnitySingleton<DataManager>.Instance.FunctionCanUse(34, true))
                    {
                        OpenUIByType(EMainUIType.UIMedel);
                    }
                    break;
                }
            case "ToggleWardrobe":
                {
                    OpenUIByType(EMainUIType.UIFashion);
                    break;
                }
            case "ToggleRide":
                {
                    if (UnitySingleton<DataManager>.Instance.FunctionCanUse(24, true))
                    {
                        OpenUIByType(EMainUIType.UIRide);
                    }                    
                    break;
                }
        }
    }


    /// <summary>
    /// Ignored for the tab already shown or while another open is pending. sub_type_id is passed on
    /// only to the stats and mount tabs, then cleared.
    /// </summary>
    public static void OpenUIByType(EMainUIType type)
    {
        if (type == curShowType || nowHaveUIOpen)
        {
            return;
        }
        nowHaveUIOpen = true;
        switch (type)
        {
            case EMainUIType.UIRoleProperty:
                {
                    UnitySingleton<UIManager>.Instance.AddOpenEvent(17, OnUIOpen);
                    UIRoleProperty.sub_type_id = sub_type_id;
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRoleProperty);
                    curOpenUIID = 17;
                    sub_type_id = 0;
                    break;
                }
            case EMainUIType.UIFashion:
                {
                    UnitySingleton<UIManager>.Instance.AddOpenEvent(90, OnUIOpen);
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIFashion);
                    curOpenUIID = 90;
                    break;
                }
            case EMainUIType.UIMedel:
                {
                    UnitySingleton<UIManager>.Instance.AddOpenEvent(146, OnUIOpen);
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIMedal);
                    curOpenUIID = 146;
                    break;
                }
            case EMainUIType.UIRide:
                {
                    UIRideSystem.sub_type_id = sub_type_id;
                    UnitySingleton<UIManager>.Instance.AddOpenEvent(126, OnUIOpen);
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRideSystem);
                    curOpenUIID = 126;
                    sub_type_id = 0;
                    break;
                }
        }        
    }

    static void TypeUIIsOpen(EMainUIType type)
    {
        nowHaveUIOpen = false;
        curShowType = type;
    }
    static bool bSetCheck = false;
    /// <summary>
    /// Tab rows are 90 units apart, starting at y = 230. Stats and mount or medal use different
    /// enum offsets, so the mapping depends on the EMainUIType values. The wardrobe is the fourth
    /// row.
    /// </summary>
    void SetCheck()
    {
        if (curShowType != EMainUIType.Unknow)
        {
            tranCheck.gameObject.SetActive(true);
            switch (curShowType)
            {
                case EMainUIType.UIRoleProperty:
                    tranCheck.localPosition = new Vector3(-550, 230 - (int)(curShowType-1) * 90, 0);
                    break;
                case EMainUIType.UIRide:
                    tranCheck.localPosition = new Vector3(-550, 230 - ((int)curShowType-2) * 90, 0);
                    break;
                case EMainUIType.UIMedel:
                    tranCheck.localPosition = new Vector3(-550, 230 - ((int)curShowType-2) * 90, 0);
                    break;
                case EMainUIType.UIFashion:
                    tranCheck.localPosition = new Vector3(-550, 230 - ((int)curShowType+1) * 90, 0);
                    break;
            }
        }
        else
        {
            tranCheck.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        if (bSetCheck)
        {
            bSetCheck = false;
            SetCheck();
        }
        if (willCloseThis)
        {
            willCloseThis = false;
            this.Hide();
        }
        if (bRefreshRedTip)
        {
            bRefreshRedTip = false;
            SetRedTip();
        }
    }
}
