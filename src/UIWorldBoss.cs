using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Boss browser: the boss type tabs, a scrolling boss list, and a detail pane with rewards, entry
/// conditions, follow state and the kill log.
/// </summary>
public class UIWorldBoss : UIWindow
{
    Item_Good[] rewards = new Item_Good[8];
    /// <summary>
    /// Seven pooled list rows; longer lists reuse them through the wrap content.
    /// </summary>
    const int MaxItemNum = 7;
    List<MyBossInfo> showList = new List<MyBossInfo>();
    /// <summary>
    /// The static fields below are request flags set from outside and handled in FixedUpdate.
    /// </summary>
    public static int WantShowBossID = 0;

    public static uint NeedRefreshID = 0;
    public static bool refreshAll = false;

    int CurShowWorldType;
    Transform tranLeftC;

    int CurShowSType;
    Transform tranSmal;
    GameObject objSmallTog;

    bool bInit = false;
    UILabel labEnNumTip;
    UILabel labEnterTip;

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        tranLeftC = transform.FindChild("ItemTog2/sprCheck");
        objSmallTog = transform.FindChild("Toggle").gameObject;
        tranSmal = objSmallTog.transform.FindChild("Checkmark");
        GameObject objLockOBJ = transform.FindChild("ItemTog2/btn_Boss_3/Lock").gameObject;
        // The lock icon on the third tab reflects function 10026, read once on first
        // initialisation.
        objLockOBJ.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse(10026, false));
        Transform bossDetail = transform.FindChild("ObjDetail");
        labLog = bossDetail.FindChild("LabKillLog").GetComponent<UILabel>();
        for (int i = 0; i < 8; i++)
        {
            rewards[i] = bossDetail.FindChild("Rewards/Item_Reward_" + (i + 1)).GetComponent<Item_Good>();
        }
        objIsNoReward  = bossDetail.FindChild("ObjNoR").gameObject;
        sprBg = transform.FindChild("SprBg").GetComponent<UISprite>();
        btnGZ = bossDetail.FindChild("BtnGZ").gameObject;
        objIsGZ = bossDetail.FindChild("BtnGZ/Check").gameObject;
        labGZ = bossDetail.FindChild("BtnGZ/LabGZ").GetComponent<UILabel>();
        labEnterTip = bossDetail.FindChild("LabEnterTip").GetComponent<UILabel>();
        labEnNumTip = bossDetail.FindChild("LabPLTip").GetComponent<UILabel>();
        models = bossDetail.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
        btnVipGo = bossDetail.FindChild("Btn_VipEnter").gameObject;
        objNormalGo = bossDetail.FindChild("Btn_Enter").gameObject;
        sprVipGo = btnVipGo.transform.FindChild("SpriteVip").GetComponent<UISprite>();
        uiPanel = bossDetail.FindChild("PanelList").GetComponent<UIPanel>();
        panelView = uiPanel.GetComponent<UIScrollView>();
        myWrap = uiPanel.GetComponent<UIMyWrapContent>();
        myWrap.InitThis();
        myWrap.onInitializeItem = OnInitializeItem;
        springP = uiPanel.GetComponent<SpringPanel>();
        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i] = panelView.transform.FindChild("Item_WBoss_" + (i + 1)).GetComponent<Item_WorldBossInfo>();
        }
        objXW = transform.FindChild("UIEnterXW").gameObject;
        labXWInfo = objXW.transform.FindChild("LabInfo").GetComponent<UILabel>();
        labXWCostInfo = objXW.transform.FindChild("LabCostInfo").GetComponent<UILabel>();
        itemXW = objXW.transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        itemXW.Init(GoodsPosType.OtherDefault);
        objVipUI = transform.FindChild("UIShowVIP").gameObject;
    }
    void ShowByBType(int bT, int sT)
    {
        // Skips work when the same tab is chosen again.
        if (bT == CurShowWorldType && sT == CurShowSType)
        {
            return;
        }

        // Sub-type toggles only exist for the king boss tab.
        objSmallTog.SetActive(bT == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS);

        if (bT == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS)
        {
            if (sT == CurShowSType)
            {
                return;
            }
            // Sub-type 0 is treated as 1 for king boss, so the checkmark and list start on the
            // first sub-type.
            if (sT == 0)
            {
                CurShowSType = 1;
            }
            else
            {
                CurShowSType = sT;
            }
            // Each sub-type toggle is 145 units apart; sub-type 1 sits at x=0.
            tranSmal.localPosition = new Vector3(145 * (CurShowSType - 1), 0, 0);
        }
        else
        {
            CurShowSType = 0;
        }
        CurShowWorldType = bT;

        sprBg.gameObject.SetActive(bT == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS);
        if (bT == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS)
        {
            // This uses the sT argument, not CurShowSType, so when sT is 0 the name ends in "0".
            sprBg.spriteName = "mijing_0" + sT;
        }
        // Tab highlight moves 90 units down per type, with type 1 at the top.
        tranLeftC.localPosition = new Vector3(0, -90 * (CurShowWorldType - 1), 0);
        showList.Clear();
        showList = UnitySingleton<DataManager>.Instance.GetMyBossList(CurShowWorldType, CurShowSType);

        int showItemPos = 0;
        if (showList.Count > 0)
        {
            // The shown boss's place is looked up before the first boss takes the detail pane.
            int curBossPos = FindBossInListPos(CurShowBossID);
            _ShowD(showList[0]);
            const int helfShowNum = 6;
            if (showList.Count > MaxItemNum && curBossPos > 0)
            {
                // Scrolls so the current boss sits up to six rows down, e.g. position 10 gives a
                // start offset of 4.
                showItemPos = curBossPos - helfShowNum <= 0 ? 0 : curBossPos - helfShowNum;
            }
        }
        ShowUIListData(showItemPos);
    }
    public override void Show()
    {
        InitComponent();
        // Asks the server for boss status; replies arrive later through the static refresh flags.
        RequestAllData();

        ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_WORLDBOSS, 0);
        base.Show();
    }
    void RequestAllData()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_BOSS_STATUS>();
    }
    int EnterNeedCost = 0;
    int EnterErrorType = 0;
    /// <summary>
    /// Sets the entry hint labels and EnterErrorType, which GoThis and EnterXW use: 1 VIP too low,
    /// 2 cannot afford the gem cost, 4 no XW entries left, 5 can pay and needs confirmation, 0 free
    /// entry.
    /// </summary>
    void DisposEnterInfo(MyBossInfo mbi)
    {
        EnterErrorType = 0;
        string outS=string.Empty;
        switch (CurShowWorldType)
        {
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_WORLDBOSS:
                int iTired = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("BossTired");
                labEnNumTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500053), iTired, UnitySingleton<DataManager>.Instance.GetWorldBossMaxTired());
                break;
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS:
                labEnNumTip.text = UnitySingleton<DataManager>.Instance.GetString(500057);
                if (mbi.NeedVipLv > MyVip.VipRealLV)
                {
                    EnterErrorType = 1;
                    if (mbi.CostGem > 0)
                    {
                        outS = string.Format(UnitySingleton<DataManager>.Instance.GetString(500055), mbi.NeedVipLv);
                    }
                }
                // A forced-VIP gem entry applies only below VipForceLv; either gems or coupons
                // covering the cost counts as affordable.
                if ((mbi.VipForceLv > 0 && MyVip.VipRealLV < mbi.VipForceLv) && mbi.CostGem > 0)
                {
                    if (mbi.NeedVipLv <= MyVip.VipRealLV && mbi.CostGem > 0 &&
                        GameCurrency.Gem < mbi.CostGem && GameCurrency.Coupons < mbi.CostGem)
                    {
                        EnterErrorType = 2;
                    }
                    else if (mbi.NeedVipLv <= MyVip.VipRealLV && mbi.CostGem > 0)
                    {
                        if (GameCurrency.Gem >= mbi.CostGem || GameCurrency.Coupons >= mbi.CostGem)
                        {
                            EnterErrorType = 5;
                        }
                    }

                    // This hint replaces the VIP-level hint set above when both conditions hold.
                    outS = string.Format(UnitySingleton<DataManager>.Instance.GetString(500056), mbi.VipForceLv, mbi.CostGem);
                    EnterNeedCost = mbi.CostGem;
                }
                break;
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_XW:
                int iNumComsumed = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("day_entercount_room_904");

                // Entries left = base count + VIP bonus - entries used today; none left blocks
                // entry.
                int iNeedX = (UnitySingleton<DataManager>.Instance.bossConfig.EnterXWNum + MyVip.GetVipCountByIndex(51) - iNumComsumed);
                labEnNumTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500054), iNeedX);
                if ((iNeedX) <= 0)
                {
                    EnterErrorType = 4;
                }
                // The cost depends on which entry this is, hence used + 1.
                XWCostInfo xwNCost = UnitySingleton<DataManager>.Instance.GetXWCost(iNumComsumed + 1);
                if (xwNCost != null)
                {
                    labXWInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500058), xwNCost.stuffCout);
                    uint hasNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum((int)xwNCost.stuffID);
                    XUStuffID = (int)xwNCost.stuffID;
                    labXWCostInfo.text = string.Empty;
                    itemXW.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods((int)xwNCost.stuffID), 0);
                    itemXW.SetNumShow((int)xwNCost.stuffCout, (int)hasNum);
                    if (hasNum < xwNCost.stuffCout)
                    {
                        // The missing stuff is priced at its purchase price, e.g. needing 5 while
                        // holding 2 at price 10 gives a cost of 30.
                        EnterNeedCost = (int)((xwNCost.stuffCout - hasNum) * UnitySingleton<DataManager>.Instance.GetNoGoodPrice(xwNCost.stuffID));
                        labXWCostInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500059), EnterNeedCost);
                    }
                }
                break;
        }

        labEnterTip.text = outS;
    }
    int XUStuffID = 0;
    int CurShowBossID = 0;
    void ShowDetail(int bossID)
    {
        // Skips reloading when this boss is already shown; a caller that forces a refresh resets
        // CurShowBossID first.
        if (bossID == CurShowBossID)
        {
            return;
        }
        CurShowBossID = bossID;
        _ShowD(UnitySingleton<DataManager>.Instance.GetMyBOSSInfo(bossID));
    }

    void RequestKillLog(uint index)
    {
        MSGC2S_BOSS_DEATHLOG req = new MSGC2S_BOSS_DEATHLOG();
        req.ucIndex = index;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(req));
    }
    UILabel labLog;
    GameObject objIsNoReward;

    /// <summary>
    /// Fills the detail pane for one boss and requests its kill log; a null boss leaves the pane
    /// unchanged.
    /// </summary>
    void _ShowD(MyBossInfo mbi)
    {
        if (mbi == null)
        {
            return;
        }
        RequestKillLog((uint)mbi.Index);
        CurShowBossID = mbi.Index;
        // Reset here because DisposEnterInfo only writes EnterNeedCost in some branches, so a
        // stale cost would otherwise carry over.
        EnterNeedCost = 0;
        EnterErrorType = 0;
        DisposEnterInfo(mbi);
        BossOrgName = mbi.OrcName;
        // Cleared until the requested kill log arrives in FixedUpdate.
        labLog.text = string.Empty;
        int iIndex = 0;
        for (; iIndex < 8; iIndex++)
        {
            if (iIndex < mbi.goodsitem.Count)
            {
                rewards[iIndex].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(mbi.goodsitem[iIndex].Index), mbi.goodsitem[iIndex].num);
            }
            else
            {
                rewards[iIndex].ShowEmpty();
            }
        }
        // The no-reward mark is shown once the player's level is above the boss's reward cap.
        objIsNoReward.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel > mbi.MaxRewardLv);
        btnVipGo.SetActive(mbi.NeedVipLv > 0);
        objNormalGo.SetActive(mbi.NeedVipLv == 0);
        sprVipGo.enabled = mbi.VipForceLv > 0;
        if (mbi.VipForceLv > 0)
        {
            sprVipGo.spriteName = "V" + Helper.IntToString(mbi.VipForceLv, 2);
            sprVipGo.MakePixelPerfect();
        }
        btnGZ.SetActive(mbi.bCanGZ == 1);
        BossServerInfo bsI = UnitySingleton<ActiveManager>.Instance.GetBossServerData((uint)mbi.Index);
        // Follow state comes from the server-side boss data, not from the static table.
        bGZ = bsI.bIsinterest == 1;
        labGZ.text = !bGZ ? UnitySingleton<DataManager>.Instance.GetString(500064) : UnitySingleton<DataManager>.Instance.GetString(500065);
        objIsGZ.SetActive(bGZ);
        NeedVipLv = mbi.NeedVipLv;
        models.ShowModel(mbi.ModelID, mbi.PosY, mbi.fScale, 0, 8);
    }
    UILabel labGZ;
    bool bGZ = false;
    GameObject btnGZ;
    GameObject objIsGZ;
    public void SetGZ()
    {
        MSGC2S_SETINTREST mIn = new MSGC2S_SETINTREST();
        mIn.ucIndex = (uint)CurShowBossID;
        // Sends the opposite of the current state; the display changes only when the server pushes
        // a refresh.
        mIn.bIsinterest = !bGZ ? (byte)1 : (byte)0;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mIn));
    }
    Item_UIModelShow models;

    GameObject btnVipGo;
    GameObject objNormalGo;
    UISprite sprVipGo;
    string BossOrgName;

    GameObject objVipUI;
    int NeedVipLv;
    GameObject objXW;

    UILabel labXWInfo;
    UILabel labXWCostInfo;
    Item_Good itemXW;
    public void CloseXW()
    {
        objXW.gameObject.SetActive(false);
    }
    int FindBossInListPos(int iID)
    {
        for (int i = 0; i < showList.Count; i++)
        {
            if (showList[i].Index == iID)
            {
                return i;
            }
        }
        return -1;
    }
    void CheckAllItem()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i].CheckMe(CurShowBossID);
        }
    }
    void RefreshItem()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i].RefreshMe(CurShowBossID);
        }
    }
    Item_WorldBossInfo[] items = new Item_WorldBossInfo[MaxItemNum];
    UIScrollView panelView;
    UIMyWrapContent myWrap;
    UIPanel uiPanel;
    SpringPanel springP;
    /// <summary>
    /// Lays out the pooled rows starting at list entry showItemPos; the wrap indices are negative
    /// downward, so realIndex 0 maps to that entry.
    /// </summary>
    void ShowUIListData(int showItemPos)
    {
        curMoveNum = showItemPos;
        // Example: 10 bosses with offset 2 give a min of -7 and a max of 2.
        myWrap.minIndex = 1 - showList.Count + showItemPos;
        myWrap.maxIndex = 0 + showItemPos;
        if (showList.Count > MaxItemNum)
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                items[i].gameObject.SetActive(true);
                items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);
                if ((i + showItemPos) < showList.Count)
                {
                    items[i].SetData(showList[i + showItemPos], CurShowBossID);
                }
            }
            panelView.ResetPosition();
        }
        else
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);
                if (i >= showList.Count)
                {
                    items[i].Hide();
                }
                else
                {
                    items[i].SetData(showList[i], CurShowBossID);
                }
            }
            panelView.ResetPosition();
        }
        // Puts the panel back to its fixed start position and clears any spring motion left from
        // earlier scrolling.
        uiPanel.transform.localPosition = new Vector3(488, 235, 0);
        uiPanel.clipOffset = Vector2.zero;
        springP.enabled = false;
    }
    int curMoveNum = 0;
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Rows are only recycled when the list is longer than the pool.
        if (showList.Count < MaxItemNum + 1 || !bInit)
        {
            return;
        }
        if (go.name.StartsWith("Item_WBoss_"))
        {
            int iGID = 0;
            // The row number is parsed from the object name, so rows must keep the Item_WBoss_N
            // naming with N from 1 to 7.
            int.TryParse(go.name.Replace("Item_WBoss_", string.Empty), out iGID);
            int iposIndex = realIndex - curMoveNum;
            if (iposIndex > 0)
            {
                items[iGID - 1].gameObject.SetActive(false);
                return;
            }
            // Wrap indices go negative downward, so their absolute value is the list position.
            int localNUm = Mathf.Abs(iposIndex);
            if (showList.Count > localNUm)
            {
                items[iGID - 1].SetData(showList[localNUm], CurShowBossID);
            }
        }
    }
    /// <summary>
    /// 显示帮助信息
    /// </summary>
    public void ShowHelp()
    {
        int tipPos = 0;
        switch (CurShowWorldType)
        {
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_WORLDBOSS:
                tipPos = 502001;
                break;
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS:
                tipPos = 502002;
                break;
            case (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_XW:
                tipPos = 502003;
                break;
        }
        UnitySingleton<UIManager>.Instance.ShowHelp(tipPos, 100242);
    }
    public void GoThis()
    {
        // World boss entry needs the boss's own name to path to; then the window closes.
        if (CurShowWorldType == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_WORLDBOSS && !string.IsNullOrEmpty(BossOrgName))
        {
            _SendCSMSg();
            UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole(BossOrgName, true);
            Hide();
        }
        else if (CurShowWorldType == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS)
        {
            // Error types 1, 2 and 5 stop entry or ask first; any other value does nothing on
            // click.
            switch (EnterErrorType)
            {
                case 0:
                    _SendCSMSg();
                    break;
                case 1:
                    objVipUI.SetActive(true);
                    break;
                case 2:
                    UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
                    break;
                case 5:
                    string data = string.Format(UnitySingleton<DataManager>.Instance.GetString(502004), EnterNeedCost, CurShowSType);
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, data, MessageDisposType.GEMEnterWorldBoss, OnMessageEvent);
                    break;
            }
        }
        else if (CurShowWorldType == (int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_XW)
        {
            objXW.SetActive(true);
        }
    }

    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (Event == EBtnType.OK)
        {
            if (messageType == MessageDisposType.GEMEnterWorldBoss)
            {
                _SendCSMSg();
            }
        }
    }
    void _SendCSMSg()
    {
        MSGC2S_MISC_CHUANSONG mcmc = new MSGC2S_MISC_CHUANSONG();
        mcmc.type = CurShowBossID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mcmc));
    }

    public void GoToVip()
    {
        UIRechargeSyetem.wantOpenUI = UIRecSyetem_Type.VIP;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRechargeSystem);
        objVipUI.SetActive(false);
    }
    public void CloseVipUI()
    {
        objVipUI.SetActive(false);
    }
    public void EnterXW()
    {
        // Checked before cost because no entries left means a purchase cannot help.
        if (EnterErrorType == 4)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(503000));
            return;
        }
        // Blocked only when neither gems nor coupons cover the cost.
        if (EnterNeedCost > 0 && GameCurrency.Gem < EnterNeedCost && GameCurrency.Coupons < EnterNeedCost)
        {
            objXW.SetActive(false);
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(XUStuffID, 0);
            return;
        }
        _SendCSMSg();
        objXW.SetActive(false);
    }
    public static MSGS2C_BOSS_DEATHLOG killLog = null;

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "btn_Boss_1":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_WORLDBOSS, 0);
                break;
            case "btn_Boss_2":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS, 1);
                break;
            case "btn_Boss_3":
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(10026, true))
                {
                    ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_XW, 0);
                }
                break;
            case "ToggleS1":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS, 1);
                break;
            case "ToggleS2":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS, 2);
                break;
            case "ToggleS3":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS, 3);
                break;
            case "ToggleS4":
                ShowByBType((int)MINIGAME_TYPE.MINIGAME_CMD_ENTER_KINGBOSS, 4);
                break;
        }
    }
    UISprite sprBg;
    public void FixedUpdate()
    {
        // WantShowBossID selects a boss and marks its row; NeedRefreshID forces a redraw even when
        // that boss is already shown.
        if (WantShowBossID > 0)
        {
            if (WantShowBossID != CurShowBossID)
            {
                ShowDetail(WantShowBossID);
                CheckAllItem();
            }
            WantShowBossID = 0;
        }
        if (NeedRefreshID > 0)
        {
            CurShowBossID = 0;
            ShowDetail((int)NeedRefreshID);
            RefreshItem();
            NeedRefreshID = 0;
        }
        if (refreshAll)
        {
            refreshAll = false;
            int bossID = CurShowBossID;
            CurShowBossID = 0;
            ShowDetail(bossID);
            RefreshItem();
        }
        if (killLog != null)
        {
            // A log for a boss no longer shown is dropped.
            if (killLog.ucIndex == CurShowBossID)
            {
                if (killLog.data == null || killLog.data.Length == 0)
                {
                    labLog.text = UnitySingleton<DataManager>.Instance.GetString(502000);
                }
                else
                {
                    string log = string.Empty;
                    string format = UnitySingleton<DataManager>.Instance.GetString(500062);
                    for (int i = 0; i < killLog.data.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(log))
                        {
                            log += "\n";
                        }
                        // Kill times come in seconds and are turned into milliseconds for the
                        // server time helper.
                        log += Helper.GetServerUTCTime(killLog.data[i].KillTime * 1000L).ToString("[HH:mm:ss]");
                        log = log + "  " + string.Format(format, killLog.data[i].KilledPlayerName);
                    }
                    labLog.text = log;
                }
            }
            killLog = null;
        }
    }
}
