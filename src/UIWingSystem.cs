/*
 * Hosts the wing window. It has two tabs, make and refine, and only one is open at a time, tracked
 * by CurShowType. A chooser panel can also be opened. The static methods and bHideMe only store
 * requests. FixedUpdate applies each stored request on the next tick and clears it, so callers
 * need no reference to the window instance. Goods operations are sent by type to the make panel
 * (put wing or put equip) or to the refine panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWingSystem : UIWindow 
{
    public static bool bHideMe = false;

    private enum WingUIType
    {
        NULL = 0,
        WMake = 1,       //展示形象
        WRefine = 2,    //升华
    }

    private UIWingMake uwm;
    private UIWingRefine uwr;
    private UIWingOpera uwo;

    private bool bInit = false;

    private WingUIType CurShowType = WingUIType.NULL;

    Transform tranCheck;

    void InitComponet()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        uwm = transform.FindChild("UIWingMake").GetComponent<UIWingMake>();
        uwr = transform.FindChild("UIWingUP").GetComponent<UIWingRefine>();
        uwo = transform.FindChild("UIChoseEquip").GetComponent<UIWingOpera>();
        tranCheck = transform.FindChild("Toggles/Checkmark");
    }

    public override void Show()
    {
        base.Show();
        
        InitComponet();

        // The tab left open is closed (and CurShowType cleared) so ShowUIByType does not return
        // early, and the make tab opens again after every Show.
        CloseCurShow();

        ShowUIByType(WingUIType.WMake);
    }

    void ShowUIByType(WingUIType wut)
    {
        // Clicking the tab that is already open does nothing.
        if (wut == CurShowType)
        {
            return;
        }

        CloseCurShow();

        // The checkmark moves 90 units down per tab: make sits at y 0 and refine at y -90.
        CurShowType = wut;

        //开启当前ui
        tranCheck.localPosition = new Vector3(0, -90 * ((int)wut - 1), 0);
        switch(wut)
        {
            case WingUIType.WMake:
                uwm.Show();
                break;
            case WingUIType.WRefine:
                uwr.Show();
                break;
        }
    }

    void CloseCurShow()
    {
        switch(CurShowType)
        {
            case WingUIType.WMake:
                uwm.Hide();
                break;
            case WingUIType.WRefine:
                uwr.Hide();
                break;
        }
        // Cleared so the next ShowUIByType never sees a tab that is already hidden as still open.
        CurShowType = WingUIType.NULL;
    }

    /// <summary>
    /// Chooser type waiting to be shown. 0 means no request.
    /// </summary>
    static int wanshowOType = 0;
    public static void ShowOperate(int type, List<Goods> sl,int itemPos = 0)
    {
        UIWingOpera.SetShowlist(sl, itemPos);
        wanshowOType = type;
    }

    static int operaType = 0;  //1是put  2 win oper  3 //refine op
    static int operaPos = 0;
    static Goods oGood = null;
    /// <summary>
    /// Only stores the request. A second call before the next FixedUpdate replaces the first.
    /// </summary>
    public static void GoodOperate(int type, Goods gs,int pos)
    {
        oGood = gs;
        operaType = type;
        operaPos = pos;
    }

    void SetOperateGoods()
    {
        switch (operaType)
        {
            case 1:
                // put wing uwm.  
                uwm.PutWingIn(oGood, operaPos);
                break;
            case 2:
                // put equip uwm
                uwm.PutEquipIn(oGood, operaPos);
                break;
            case 3:
                //refine
                uwr.EquipAndShowRefine(oGood);
                break;
        }
        // Drops the stored goods so they are not reused. The caller resets operaType.
        operaPos = 0;
        oGood = null;
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "ToggleMake":
                ShowUIByType(WingUIType.WMake);
                break;
            case "ToggleRefine":
                ShowUIByType(WingUIType.WRefine);
                break;
        }
    }

    void FixedUpdate()
    {
        if (wanshowOType > 0)
        {
            uwo.Show(wanshowOType);
            wanshowOType = 0;
        }

        if (operaType > 0)
        {
            SetOperateGoods();
            operaType = 0;
        }

        // Closes the chooser panel only if it is active, then drops the request.
        if (bHideMe)
        {
            bHideMe = false;

            if (uwo.gameObject.activeSelf)
                uwo.Hide();
        }
    }
}
