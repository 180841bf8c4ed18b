using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.Text;

/// <summary>
/// Wardrobe window. Lists costumes in three views (1 all, 2 owned, 3 fragment recipes), previews
/// the selected one on a clone of the main player and sends buy or renew requests.
/// </summary>
public class UIRoleFashion : UIWindow
{
    /// <summary>
    /// Set from outside to ask for an item refresh; FixedUpdate consumes it once and clears it.
    /// </summary>
    public static bool RefreshUI = false;
    /// <summary>
    /// 1 buys a costume not yet owned, 2 renews an owned one; set in SetData and sent as buytype.
    /// </summary>
    byte buyType = 1;
    /// <summary>
    /// Four duration slots, matching the Btn_Time_1..4 children found in InitComponent.
    /// </summary>
    UILabel[] labTimes = new UILabel[4];
    GameObject[] btnTImes = new GameObject[4];
    UILabel labName;
    UILabel labProL;
    UILabel labProR;
    UILabel labGetWay;
    UILabel labFight;
    FashionInfo curShowFashionInfo;
    bool bInit = false;
    UILabel labCurTime;
    UILabel labCurMoney;
    UISprite sprMoney;
    GameObject objTime;
    GameObject objNoBuyTip;
    GameObject objCanBuy;
    UISprite sprBugBg;
    UILabel labBtnBuy;
    UILabel labBuyTip;
    FashionBuyInfo CurSelectBuy;
    bool CanBuy;
    int curShowType;
    Transform tranCheck;
    Transform tranCheckItem;
    List<Item_RoleFashion> itemList = new List<Item_RoleFashion>();
    List<FashionInfo> showList = new List<FashionInfo>();
    List<FashionCompos> showCompoList = new List<FashionCompos>();
    UIPanel panelList;
    UIGrid gridList;
    Transform tranModelPos;
    /// <summary>
    /// Countdown in seconds until the next remaining-time refresh of the list items.
    /// </summary>
    float useTime = 1.0f;
    Player pMainModel;
    /// <summary>
    /// Splits the bonus stats over two columns by alternating index: entries 0,2,4 go left, 1,3 go
    /// right, each column newline-separated.
    /// </summary>
    void SetProInfo()
    {
        string strl = string.Empty;
        string strr = string.Empty;
        for (int a = 0; a < curShowFashionInfo.pros.Count; a++)
        {
            if (a % 2 == 0)
            {
                if (!string.IsNullOrEmpty(strl))
                {
                    strl += "\n";
                }
                strl += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(curShowFashionInfo.pros[a].Type, curShowFashionInfo.pros[a].Value);
            }
            else
            {
                if (!string.IsNullOrEmpty(strr))
                {
                    strr += "\n";
                }
                strr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(curShowFashionInfo.pros[a].Type, curShowFashionInfo.pros[a].Value);
            }
        }
        labProL.text = strl;
        labProR.text = strr;
    }
    /// <summary>
    /// Shows one costume. Asking again for the one already shown is a no-op, except index 0, which
    /// always reloads.
    /// </summary>
    void SetData(uint showIndex)
    {
        if (curShowFashionInfo != null && showIndex != 0)
        {
            if (showIndex == curShowFashionInfo.Index)
            {
                return;
            }
        }
        curShowFashionInfo = UnitySingleton<DataManager>.Instance.GetFashionByIndex(showIndex);
        // An unknown index leaves curShowFashionInfo null and the panel showing stale text;
        // callers that then read .Index will throw.
        if (curShowFashionInfo == null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("策划配置表又错了");
            }
            return;
        }
        labName.text = UnitySingleton<DataManager>.Instance.GetString(curShowFashionInfo.TextName);
        labGetWay.text = UnitySingleton<DataManager>.Instance.GetString(curShowFashionInfo.GetWayIndex);
        labFight.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(100063), curShowFashionInfo.GetFightPower().ToString());
        bool bHave = UnitySingleton<PlayerManager>.Instance.MainPlayer.FashionIsActive(curShowFashionInfo.Index);
        labBtnBuy.text = bHave ? UnitySingleton<DataManager>.Instance.GetString(100390) : UnitySingleton<DataManager>.Instance.GetString(100132);
        labBuyTip.text = bHave ? UnitySingleton<DataManager>.Instance.GetString(100392) : UnitySingleton<DataManager>.Instance.GetString(100391);
        buyType = bHave ? (byte)2 : (byte)1;
        // A remaining time of -1 hides the buy block and shows the no-buy tip even when renewal is
        // allowed.
        int ftime = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyFashionLastTime(curShowFashionInfo.Index);
        // Buy block appears when the costume is unowned and buyable, or owned, renewable and with
        // a remaining time other than -1. The tip below covers the opposite cases; both can show
        // at once for some flag combinations.
        objCanBuy.SetActive((curShowFashionInfo.CanBuy == 1 && !bHave) || (bHave && curShowFashionInfo.CanReBuy == 1 && ftime != -1));
        objNoBuyTip.SetActive((curShowFashionInfo.CanBuy == 0 && !bHave) || (bHave && curShowFashionInfo.CanReBuy == 0) || ftime == -1);
        SetProInfo();
        SetBuyDayItem();
        // Resets the price panel to the first duration every time a new costume is shown.
        SetPriceData(0);
        ShowMainModel(curShowFashionInfo.Index);
    }
    /// <summary>
    /// Only the first four buy options get a button; any beyond four are never shown or selectable.
    /// </summary>
    void SetBuyDayItem()
    {
        for (int a = 0; a < 4; a++)
        {
            if (a < curShowFashionInfo.buyInfo.Count)
            {
                btnTImes[a].gameObject.SetActive(true);
                labTimes[a].text = UnitySingleton<DataManager>.Instance.GetString(curShowFashionInfo.buyInfo[a].DayIndex);
            }
            else
            {
                btnTImes[a].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Selects the buy option at buyIndex and works out affordability. An index with no matching
    /// option leaves CurSelectBuy null and CanBuy false, so SendBuy does nothing.
    /// </summary>
    void SetPriceData(int buyIndex=0)
    {
        // The duration picker closes on every selection.
        objTime.SetActive(false);
        CanBuy = false;
        CurSelectBuy = null;
        if (curShowFashionInfo.buyInfo.Count > 0)
        {
            for (int a = 0; a < curShowFashionInfo.buyInfo.Count; a++)
            {
                if (a == buyIndex)
                {
                    CurSelectBuy = curShowFashionInfo.buyInfo[a];
                    labCurMoney.text = curShowFashionInfo.buyInfo[a].Price.ToString();
                    labCurTime.text = UnitySingleton<DataManager>.Instance.GetString(curShowFashionInfo.buyInfo[a].DayIndex);
                    sprMoney.spriteName = GameCurrency.GetCurrencyIcon(curShowFashionInfo.buyInfo[a].PriceType);
                    CanBuy = (GameCurrency.GetCurrency((EMoneyList)curShowFashionInfo.buyInfo[a].PriceType) >= curShowFashionInfo.buyInfo[a].Price);
                    labCurMoney.color = CanBuy ? Color.white : Color.red;
                    sprBugBg.color = CanBuy ? Color.white : Color.gray;

                }
            }
        }
    }
    /// <summary>
    /// Asks for confirmation before sending; the request itself goes out from OnMessageEvent only
    /// when the player presses OK.
    /// </summary>
    void SendBuy()
    {
        if (!CanBuy)
            return;
        string strFashionName = UnitySingleton<DataManager>.Instance.GetString(curShowFashionInfo.TextName) + "(" + UnitySingleton<DataManager>.Instance.GetString(CurSelectBuy.DayIndex) + ")";
        string tipString = string.Format(UnitySingleton<DataManager>.Instance.GetString(96507), CurSelectBuy.Price, GameCurrency.GetCurrencyName(CurSelectBuy.PriceType), strFashionName);
        UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, tipString, MessageDisposType.BuyFashion, OnMessageEvent);
    }
    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (messageType == MessageDisposType.BuyFashion)
        {
            if (Event == EBtnType.OK)
            {
                // Uses the costume and option selected at confirm time, not at click time, so a
                // change of selection in between is what gets sent.
                MSGC2S_NFASHION_BUY tmpInfo = new MSGC2S_NFASHION_BUY();
                tmpInfo.index = curShowFashionInfo.Index;
                tmpInfo.day = CurSelectBuy.tDay;
                tmpInfo.buytype = buyType;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(tmpInfo));
            }
        }
    }
    /// <summary>
    /// Only grows the pool: items are never destroyed, and surplus ones are hidden by ShowItemList.
    /// Names are numbered from 1 so _OnClick can map a name back to a list index.
    /// </summary>
    void CreateItem(int NeedNum)
    {
        int AddNum = NeedNum - itemList.Count;
        Transform tranItemBase = transform.FindChild("Item_Fastion");
        for (int a = 0; a < AddNum; a++)
        {
            GameObject tmpItem = Instantiate(tranItemBase.gameObject) as GameObject;
            Item_RoleFashion itemInfo = tmpItem.GetComponent<Item_RoleFashion>(); ;
            itemInfo.transform.parent = gridList.transform;
            itemList.Add(itemInfo);
            itemInfo.transform.name = "Item_Fashion_" + (itemList.Count).ToString();
            itemInfo.transform.localPosition = Vector3.zero;
            itemInfo.transform.localScale = Vector3.one;

        }
    }
    /// <summary>
    /// Switching to the current view does nothing. Each case rebuilds its own source list before
    /// items are created for it.
    /// </summary>
    void ShowListByType(int sType)
    {
        if (sType == curShowType)
        {
            return;
        }
        curShowType = sType;
        switch (curShowType)
        {
            case 1:
                {
                    SetCanUseFashionList(false);
                    CreateItem(showList.Count);
                    break;
                }
            case 2:
                {
                    SetCanUseFashionList(true);
                    CreateItem(showList.Count);
                    break;
                }
            case 3:
                {
                    SetCanComposFashion();
                    CreateItem(showCompoList.Count);
                    break;
                }
        }
        SetCheck();
        ShowItemList();

    }
    /// <summary>
    /// Toggle tabs are spaced 132 units apart, so view 3 puts the mark at x = 264.
    /// </summary>
    void SetCheck()
    {
        Vector3 pos = new Vector3((curShowType - 1) * 132, 0, 0);
        tranCheck.localPosition = pos;
    }
    void SetItemSelectObj(Transform tran)
    {
        tranCheckItem.gameObject.SetActive(tran != null);
        if (tran != null)
        {
            tranCheckItem.gameObject.SetActive(true);
            tranCheckItem.parent = tran;
            tranCheckItem.localPosition = Vector3.one;
        }
    }
    /// <summary>
    /// Sorts recipes by how far their fragments are collected (owned count / MaterialCount),
    /// highest first, then by TargetIndex. A MaterialCount of 0 gives an infinite or NaN ratio.
    /// </summary>
    int SortComposeList(FashionCompos fcA, FashionCompos fcB)
    {
        float tMyIntA = (float)(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(fcA.OrcName)) * 1.0f / (float)fcA.MaterialCount;
        float tMyIntB = (float)(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(fcB.OrcName)) * 1.0f / (float)fcB.MaterialCount;
        if (tMyIntA != tMyIntB)
        {
            return tMyIntA > tMyIntB ? -1 : 1;
        }
        return fcA.TargetIndex.CompareTo(fcB.TargetIndex);

    }
    /// <summary>
    /// The first entry of the sorted list is shown automatically, and the marker goes on whichever
    /// item matches the shown costume.
    /// </summary>
    void ShowItemList()
    {
        SetItemSelectObj(null);
        if (curShowType == 3)
        {
            showCompoList.Sort(new Comparison<FashionCompos>(SortComposeList));
            if (showCompoList.Count > 0)
            {
                SetData(showCompoList[0].TargetIndex);
            }
            for (int a = 0; a < itemList.Count; a++)
            {
                if (a >= showCompoList.Count)
                {
                    itemList[a].Hide();
                }
                else
                {
                    itemList[a].SetData(showCompoList[a]);
                    if (showCompoList[a].TargetIndex == curShowFashionInfo.Index)
                    {
                        SetItemSelectObj(itemList[a].transform);
                    }
                }
            }
        }
        else
        {
            Player tmpMainPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
            if (showList.Count > 0)
            {
                SetData(showList[0].Index);
            }
            else
            {
                // With an empty list nothing is previewed; the loop below only hides items, so the
                // null curShowFashionInfo is never read.
                curShowFashionInfo = null;
                objCanBuy.SetActive(false);
                objNoBuyTip.SetActive(false);
                labName.text = labGetWay.text = labFight.text = labProL.text = labProR.text = string.Empty;
            }
            for (int a = 0; a < itemList.Count; a++)
            {
                if (a >= showList.Count)
                {
                    itemList[a].Hide();
                }
                else
                {
                    itemList[a].SetData(showList[a]);

                    if (showList[a].Index == curShowFashionInfo.Index)
                    {
                        SetItemSelectObj(itemList[a].transform);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Recipes are kept only for an exact occupation match, with no 0-means-any case unlike
    /// SetCanUseFashionList.
    /// </summary>
    void SetCanComposFashion()
    {
        int tCount = UnitySingleton<DataManager>.Instance.fashionConfig.fashionCompose.Count;
        int occu = UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation;
        showCompoList.Clear();
        for (int a = 0; a < tCount; a++)
        {
            if (UnitySingleton<DataManager>.Instance.fashionConfig.fashionCompose[a].OccLimit == occu)
            {
                showCompoList.Add(UnitySingleton<DataManager>.Instance.fashionConfig.fashionCompose[a]);
            }
        }

    }
    /// <summary>
    /// Occlimit 0 means the costume is open to every occupation. With NeedActive true, only
    /// costumes the player has activated are kept.
    /// </summary>
    void SetCanUseFashionList(bool NeedActive)
    {
        List<FashionInfo> list = UnitySingleton<DataManager>.Instance.fashionConfig.fashions;
        Player tmpMainPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        showList.Clear();
        for (int a = 0; a < list.Count; a++)
        {
            if (tmpMainPlayer.byOccupation != list[a].Occlimit && list[a].Occlimit != 0)
            {
                continue;
            }
            if (NeedActive)
            {
                if (tmpMainPlayer.FashionIsActive(list[a].Index))
                {
                    showList.Add(list[a]);
                }
            }
            else
            {
                showList.Add(list[a]);
            }
        }

        list = null;
        tmpMainPlayer = null;
    }
    /// <summary>
    /// The clone is created once; after that only its fashion index is changed and its model
    /// rebuilt.
    /// </summary>
    void ShowMainModel(uint fashionIndex)
    {
        if (pMainModel == null)
        {
            Global.MainCreateType = CreateType.NormalUse;
            // The 777 id marks this clone for PlayerManager and has no meaning beyond that here.
            pMainModel = UnitySingleton<PlayerManager>.Instance.CreatePlayerClone((uint)777, UnitySingleton<PlayerManager>.Instance.MainPlayer, RoleState.STATE_PEACE,
                   ModelSpecialType.Type_UIRole, 0.0f, false, false, fashionIndex);
        }
        else
        {
            pMainModel.m_DefaultFashionIndex = fashionIndex;
            pMainModel.SetUpdateModel();
        }
        
        OnModelCraeteEnd();
    }
    void OnModelCraeteEnd()
    {
        pMainModel.transform.parent = tranModelPos;
        pMainModel.gameObject.SetActive(true);
        pMainModel.transform.name = "UI_001";
        pMainModel.transform.localScale = Vector3.one;
        pMainModel.transform.localPosition = Vector3.zero;
        tranModelPos.localRotation = Quaternion.identity;
        
    }
    /// <summary>
    /// Item clicks carry a 1-based number in the name (Item_Fashion_N), which maps to list entry
    /// N-1. A name without a number parses to 0 and is ignored.
    /// </summary>
    public void _OnClick(string btnName)
    {
        int clickID = 0;
        if (btnName.StartsWith("Item_Fashion_"))
        {
            clickID = 0;
            int.TryParse(btnName.Replace("Item_Fashion_", string.Empty), out clickID);
            if (clickID > 0)
            {
                SetItemSelectObj(itemList[clickID - 1].transform);
                if (curShowType == 3)
                {
                    SetData(showCompoList[clickID - 1].TargetIndex);
                }
                else
                {
                    SetData(showList[clickID - 1].Index);
                }
            }
        }
        switch (btnName)
        {
            case "Toggle_All":
                {
                    ShowListByType(1);
                    break;
                }
            case "Toggle_CanUse":
                {
                    ShowListByType(2);
                    break;
                }
            case "Toggle_SuiPian":
                {
                    ShowListByType(3);
                    break;
                }
            case "Btn_Time":
                {
                    objTime.SetActive(true);
                    break;
                }
            case "Btn_Time_1":
                {
                    // Btn_Time_1..4 map to buy options 0..3.
                    SetPriceData();
                    break;
                }
            case "Btn_Time_2":
                {
                    SetPriceData(1);
                    break;
                }
            case "Btn_Time_3":
                {
                    SetPriceData(2);
                    break;
                }
            case "Btn_Time_4":
                {
                    SetPriceData(3);
                    break;
                }
            case "Btn_Buy":
                {
                    SendBuy();
                    break;
                }
            case "ColseTime":
                {
                    objTime.SetActive(false);
                    break;
                }
        }
    }
    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labName = transform.FindChild("Lab_FashionName").GetComponent<UILabel>();
        labProL = transform.FindChild("Lab_FashionProL").GetComponent<UILabel>();
        labProR = transform.FindChild("Lab_FashionProR").GetComponent<UILabel>();
        labGetWay = transform.FindChild("Lab_FashionGetWay").GetComponent<UILabel>();
        labFight = transform.FindChild("Lab_Fight").GetComponent<UILabel>();
        objTime = transform.FindChild("ObjTimeList").gameObject;
        for (int a = 0; a < 4; a++)
        {
            Transform tmpTran = objTime.transform.FindChild("Btn_Time_" + (a + 1).ToString());
            btnTImes[a] = tmpTran.gameObject;
            labTimes[a] = tmpTran.FindChild("Label").GetComponent<UILabel>();
        }
        tranModelPos = transform.FindChild("TranModel/ModelPos");
        objCanBuy = transform.FindChild("ObjCanBuy").gameObject;
        objNoBuyTip = transform.FindChild("Lab_NoBuyTip").gameObject;
        tranCheckItem = transform.FindChild("tranChckitem");

        labCurMoney = objCanBuy.transform.FindChild("Lab_Money").GetComponent<UILabel>();
        labCurTime = objCanBuy.transform.FindChild("Btn_Time/Label").GetComponent<UILabel>();
        sprMoney = objCanBuy.transform.FindChild("SprMoney").GetComponent<UISprite>();
        sprBugBg = objCanBuy.transform.FindChild("Btn_Buy/Sprite").GetComponent<UISprite>();
        labBtnBuy = objCanBuy.transform.FindChild("Btn_Buy/Label").GetComponent<UILabel>();
        labBuyTip = objCanBuy.transform.FindChild("LabBuyTip").GetComponent<UILabel>();

        panelList = transform.FindChild("Panel_Fasion").GetComponent<UIPanel>();
        gridList = panelList.transform.FindChild("Grid").GetComponent<UIGrid>();
        tranCheck = transform.FindChild("TogglesFastion/check");
        
    }
    public override void Show()
    {
        base.Show();
         InitComponent();
        ShowListByType(1);
    }
    void UpdateUI()
    {
        // The shown fashion's buy block too (bought, renewed or composed: owned now).
        FashionInfo shown = curShowFashionInfo;
        curShowFashionInfo = null;
        if (shown != null)
            SetData(shown.Index);
        for (int a = 0; a < itemList.Count; a++)
        {
            if (curShowType == 3)
            {
                itemList[a].UpdateCompose();
            }
            else
            {
                itemList[a].UpdateItemData();
            }
        }
    }
    /// <summary>
    /// Remaining times refresh about once a second rather than every fixed step.
    /// </summary>
    void UpdateItemTime()
    {
        useTime -= Time.deltaTime;
        if (useTime < 0.01f)
        {
            useTime = 1.0f;
            for (int a = 0; a < itemList.Count; a++)
            {
                itemList[a].UpdateLastTime();
            }
        }
    }
    void FixedUpdate()
    {
        UpdateItemTime();
        if (RefreshUI)
        {
            UpdateUI();
            RefreshUI = false;
        }
    }

}
