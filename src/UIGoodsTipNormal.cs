using System;
using UnityEngine;

/// <summary>
/// Plain tooltip: name, type, description, and, for items not owned, a list of places to obtain
/// them.
/// </summary>
public class UIGoodsTipNormal:UIGoodsTipBase
{
    UILabel labTypeName;
    UILabel labDesc;
    
    GameObject btnShowWayFrom;

    UIPanel uiPanel;
    SpringPanel sp;

    GameObject btnCLose;
    UIGoodsWay uiGW;

    bool bInit;
    /// <summary>
    /// Runs once per instance; repeated opens reuse the cached components.
    /// </summary>
    protected override void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        
        base.InitComponent();
        labName = tranTop.FindChild("Lab_Name").GetComponent<UILabel>();
        labTypeName = tranTop.FindChild("Lab_TypeName").GetComponent<UILabel>();
        itemGood = tranTop.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        itemGood.Init(GoodsPosType.OtherDefault);
        btnCLose = tranTop.FindChild("btnClose").gameObject;
        labLimit = tranTop.FindChild("Lab_LimitTime").GetComponent<UILabel>();
        uiGW = tranTop.FindChild("ObjShowGetWay").GetComponent<UIGoodsWay>();

        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        labDesc = uiPanel.transform.FindChild("Lab_Desc").GetComponent<UILabel>();
        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();
        sp = uiPanel.GetComponent<SpringPanel>();

        btnShowWayFrom = tranBottom.FindChild("BtnSGo").gameObject;
    }

    protected override void SetAllData()
    {
        base.SetAllData();
        btnCLose.SetActive(true);
        // The obtain-way list starts hidden each time; _OnClickGW opens it.
        uiGW.HideLinkWay();

        labName.text = gd.GetName(true);
        labTypeName.text = gd.GetGoodsTypeName();
        labDesc.text = gd.DescString;
        // Obtain ways only apply to a template item (gs null). Entries are separated by the
        // full-width comma '，', not ','.
        if (!string.IsNullOrEmpty(gd.LinkListStr) && gs == null)
        {
            uiGW.SetData(gd.LinkListStr.Split('，'));
            btnShowWayFrom.SetActive(true);
        }
        else
        {
            btnShowWayFrom.SetActive(false);
        }

        NGUITools.UpdateWidgetCollider(labDesc.gameObject, true);
    }

    /// <summary>
    /// Resets scroll position and stops the spring so a reused tooltip starts at the top.
    /// </summary>
    void InitStartPos()
    {
        uiPanel.transform.localPosition = new Vector3(0, -188, 0);
        uiPanel.clipOffset = Vector2.zero;
        sp.enabled = false;
    }

    protected override void SetSize()
    {
        //top 
        SetTopSize(labLimit.enabled ? 215 : 185);


        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(labDesc.transform);
        // Descriptions of 150 or more get 20 extra height as margin.
        if (bounds.size.y < 150)
        {
            SetMidSize((int)bounds.size.y);
        }
        else
        {
            SetMidSize((int)bounds.size.y + 20);
        }

        

        if (bounds.size.y > uiPanel.GetViewSize().y)
        {
            sprProcess.SetDimensions((int)uiPanel.GetViewSize().y, 6);
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }
        // The bottom section holds only the get-way button: it shows when that button does, and
        // takes no size.
        tranBottom.gameObject.SetActive(btnShowWayFrom.activeSelf);
        SetBottomSize(0);

        InitStartPos();
        base.SetSize();
    }

    /// <summary>
    /// Hides the close button while the obtain-way list is showing.
    /// </summary>
    public void _OnClickGW()
    {
        btnCLose.SetActive(false);
        uiGW.ShowLinkWay();
    }
}
