/*
 * Runs the daily bounty-quest window. Server replies reach it through static methods that copy
 * fields into static state and raise flags. FixedUpdate consumes each flag once per tick and
 * redraws, so network handlers never touch widgets. The window shows the quest, its progress
 * against MaxXuShangNum, rewards, a grade and a star level. Its buttons refresh stars, buy full
 * stars, finish at once, hand in, find the way or teleport. When the daily quota is reached, panel
 * g1 replaces g0. Each paid confirmation dialog can be silenced through its own online-setting
 * key.
 */
using UnityEngine;
using System.Collections;

public class UIXuanShang : UIWindow
{
    /// <summary>
    /// Online-setting keys for the refresh, full-star and finish dialogs. A value below 0 means the
    /// dialog is shown. Ticking its box stores 1, and later clicks then send at once.
    /// </summary>
    const string Key_R = "xs_r";
    const string Key_Fu = "xs_fU";
    const string Key_Fi = "xs_fi";
    /// <summary>
    /// The first key is the player's count of bounty quests finished today. The second is read as
    /// done when its value is above 0.
    /// </summary>
    public const string DAY_Key_Finish = "RewardQ_Day";
    public const string DAY_Key_FinishRandom = "RewardT_Day";
    /// <summary>
    /// Daily quota. Progress, grade and the switch to g1 are all measured against it.
    /// </summary>
    private static int MaxXuShangNum = 10;

    /// <summary>
    /// Refresh and full-star are refused at this star level.
    /// </summary>
    const int MAX_STAR = 5;

    private bool bInit = false;

    private UILabel lab1;
    private UILabel lab2;
    private UILabel lab3;
    private UILabel lab4;
    private UILabel lab5;
    private UILabel labDesc;
    private UILabel labRefresh;

    private UISprite sp_full;
    private UISprite sp_refresh;
    private UISprite sp_finish;

    private UILabel labFull;
    private UILabel labFinish;
    private UILabel labFeixie;

    private GameObject vipIcon;

    private GameObject UIBox;
    private GameObject UIGoods;
    private GameObject chest_epic;

    private UISprite spStar;
    private UISprite spLevel;

    private GameObject btnFinished;
    private GameObject btnGet;

    private GameObject btnClose;

    private GameObject g0;
    private GameObject g1;

    UILabel lab_coupon;

    /// <summary>
    /// Static so server handlers can fill it while no instance exists. Hide resets only the group,
    /// the quest, GoldNum and the finished flag.
    /// </summary>
    static private int nGroupID = 0;
    static private int nQuestID = 0;
    static private bool isFinished = false;
    static private int nNameID = 0;
    static private int nDistID = 0;
    static private int nIconID = 0;
    static private int nDescID = 0;
    static private int nStarLv = 0;
    static private ulong curExp = 0;
    static private ulong maxExp = 0;
    static private ulong curGold = 0;
    static private int nFreeFresh = 0;
    static private int nPayFreshType = 0;
    static private int nPayFreshCost = 0;
    static private int nQfinshType = 0;
    static private int nQfinshCost = 0;
    static private int nQFullStarType = 0;
    static private int nQFullStarCost = 0;
    static bool bRandomData = false;

    /// <summary>
    /// Raised elsewhere. The next tick plays the chest effect, and GoldNum is the amount then given
    /// to the reward item.
    /// </summary>
    static public bool bePlayEffect = false;
    static public int GoldNum = 0;

    /// <summary>
    /// Redraws only when the count is exactly at the quota, which switches the window to g1.
    /// </summary>
    static public void SetDataUpdate()
    {
        if (GetFinishCount() == MaxXuShangNum)
        {
            bUpdateData = true;
        }
    }

    /// <summary>
    /// Null messages are ignored. The quest counts as finished when its state is ready to hand in.
    /// The redraw flag is set before the window opens, so the first tick draws the new data.
    /// </summary>
    static public void Open(MSGS2C_QUERYREWARDQUESTDETAIL msg)
    {
        if (msg != null)
        {
            nGroupID = msg.nGroupID;
            nQuestID = msg.nQuestID;
            nNameID = msg.nMonsterID;
            nDistID = 0;
            nIconID = msg.nIconID;
            nDescID = msg.nDescID;  //任务描述
            nStarLv = msg.nStarLv;
            curExp = msg.nRewardExp;
            maxExp = msg.nFullRewardExp;
            curGold = msg.nRewardGold;
            nFreeFresh = msg.nFreeFresh;
            nPayFreshType = msg.nPayFreshType;
            nPayFreshCost = msg.nPayFreshCost;
            nQfinshType = msg.nQfinshType;
            nQfinshCost = msg.nQfinshCost;
            nQFullStarType = msg.nQFullStarType;
            nQFullStarCost = msg.nQFullStarCost;

            isFinished = UnitySingleton<QuestManager>.Instance.GetQuestState(nQuestID, nGroupID) == EQuestState.QUEST_STATE_CANDILIVER;

            bUpdateData = true;

            UnitySingleton<UIManager>.Instance.RealOpen(UI_ID_NAME.UIXuanShang);
        }
    }

    static bool bUpdateStar = false;
    /// <summary>
    /// A refresh reply updates only the star, experience and refresh fields. The full-star
    /// experience and the gold keep their earlier values.
    /// </summary>
    static public void SetData(MSGS2C_REFRESHSTARREWARDQUEST msg)
    {
        if (msg != null)
        {
            nStarLv = msg.nStarLv;
            curExp = msg.nRewardExp;
            nFreeFresh = msg.nFreeFresh;
            nPayFreshType = msg.nPayFreshType;
            nPayFreshCost = msg.nPayFreshCost;

            bUpdateStar = true;
        }
    }

    /// <summary>
    /// While free refreshes remain, the label shows their count and the currency sprite is hidden.
    /// Otherwise it shows the paid cost with that currency's icon.
    /// </summary>
    void UpdateStar()
    {
        spStar.SetDimensions(nStarLv * 35, 33);
        lab3.text = Helper.GetNumShowString(curExp, 1);

        if (nFreeFresh > 0)
        {
            labRefresh.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(160063), nFreeFresh);
            sp_refresh.enabled = false;
        }
        else
        {
            labRefresh.text = nPayFreshCost.ToString();
            sp_refresh.spriteName = GameCurrency.GetCurrencyIcon(nPayFreshType);
            sp_refresh.enabled = true;
        }
    }

    static bool bUpdateData = false;
    static bool updateCurrency = false;
    static bool bSendQuest = false;

    /// <summary>
    /// The query is sent on the next FixedUpdate rather than from the caller.
    /// </summary>
    static public void NewData()
    {
        bSendQuest = true;
    }

    static public void Finished()
    {
        isFinished = true;
        bUpdateData = true;

        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIXuanShang);
    }

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        lab1 = transform.FindChild("g0/lab1").GetComponent<UILabel>();
        lab2 = transform.FindChild("g0/lab2").GetComponent<UILabel>();
        lab3 = transform.FindChild("g0/lab3").GetComponent<UILabel>();
        lab4 = transform.FindChild("g0/lab4").GetComponent<UILabel>();
        lab5 = transform.FindChild("g0/lab5").GetComponent<UILabel>();
        labDesc = transform.FindChild("g0/labDesc").GetComponent<UILabel>();
        labRefresh = transform.FindChild("g0/labRefresh").GetComponent<UILabel>();

        labFull = transform.FindChild("g0/labFull").GetComponent<UILabel>();
        labFeixie = transform.FindChild("g0/btnTransfer/Label_feixie").GetComponent<UILabel>();
        vipIcon = transform.FindChild("g0/btnTransfer/VipIcon").gameObject ;
        labFinish = transform.FindChild("g0/btnFinish/labFinish").GetComponent<UILabel>();
        btnFinished = transform.FindChild("g0/btnFinish").gameObject;
        btnGet = transform.FindChild("g0/btnGet").gameObject;
        
        spStar = transform.FindChild("g0/spStar").GetComponent<UISprite>();
        spLevel = transform.FindChild("g0/spLevel").GetComponent<UISprite>();

        sp_refresh = transform.FindChild("g0/sp_refresh").GetComponent<UISprite>();
        sp_full = transform.FindChild("g0/sp_full").GetComponent<UISprite>();
        sp_finish = transform.FindChild("g0/btnFinish/sp_finish").GetComponent<UISprite>();

        g0 = transform.FindChild("g0").gameObject;
        g1 = transform.FindChild("g1").gameObject;

        btnClose = transform.FindChild("Btn_Close").gameObject;
        UIBox = transform.FindChild("UIBox").gameObject;
        UIGoods = transform.FindChild("UIGoods").gameObject;
        chest_epic = transform.FindChild("chest_epic").gameObject;

        lab_coupon = transform.FindChild("g0/_bg_coupon/lab_coupon").GetComponent<UILabel>();
    }

    IEnumerator InitEffect()
    {
        yield return new WaitForSeconds(0.1f);
        UIBox.SetActive(false);
        chest_epic.transform.parent = UIBox.transform;
        chest_epic.transform.localPosition = new Vector3(0, -120, -502);
    }

    /// <summary>
    /// One-based number of the current quest, so with 3 finished it shows 4.
    /// </summary>
    static public int GetCount()
    {
        return GetFinishCount() + 1;
    }

    /// <summary>
    /// Returns 0 while there is no main player, so callers before login see no progress.
    /// </summary>
    static public int GetFinishCount()
    {
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
			return 0;
        return UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData(DAY_Key_Finish);
    }

    static public bool GetFinishRandom()
    {
        return UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData(DAY_Key_FinishRandom) > 0;
    }

    /// <summary>
    /// With 10 finished and the second key done, it shows a tip and returns false. With 10 finished
    /// and that key not done, it queues the g1 view. Every true result also queues a redraw.
    /// </summary>
    static public bool TryOpen()
    {
        if (GetFinishCount() >= MaxXuShangNum && GetFinishRandom())
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(160068));
            return false;
        }

        if (GetFinishCount() >= MaxXuShangNum && !GetFinishRandom())
        {
            bRandomData = true;
        }

        bUpdateData = true;

        return true;
    }

    public override void InitUI()
    {
        InitComponent();

        this.StartCoroutine(InitEffect());
        ShowMyCurrency();
    }

    void UpdateData()
    {
        InitComponent();

        this.StartCoroutine(InitEffect());

        // g1 is shown, and the close button hidden, when the quota is reached or no quest is
        // loaded. nQuestID is 0 after Hide, so the window stays on g1 until Open supplies a quest.
        if (GetFinishCount() >= MaxXuShangNum || nQuestID == 0)
        {
            g0.SetActive(false);
            g1.SetActive(true);
            btnClose.SetActive(false);
            return;
        }
        g0.SetActive(true);
        g1.SetActive(false);
        btnClose.SetActive(true);

        lab1.text = UnitySingleton<DataManager>.Instance.GetString(nNameID);

        lab2.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(160064), GetCount(), MaxXuShangNum);

        lab4.text = Helper.GetNumShowString(maxExp, 1);
        lab5.text = Helper.GetNumShowString(curGold, 1);

        labDesc.text = UnitySingleton<DataManager>.Instance.GetString(nDescID);

        // Count 10 gives S and 8 or 9 gives A. Lower counts keep B. Counts above 10 cannot reach
        // this point.
        EScore eLv = EScore.B;
        if (GetCount() == MaxXuShangNum)
        {
            eLv = EScore.S;
        }
        else if (GetCount() > 7)
        {
            eLv = EScore.A;
        }
        spLevel.spriteName = Helper.GetScoreIcon(eLv);
        // Before hand-in the finish button and coupon panel show. After it only the get button
        // does.
        btnFinished.SetActive(!isFinished);
        btnGet.SetActive(isFinished);
        transform.FindChild("g0/_bg_coupon").gameObject.SetActive(!isFinished);

        labFinish.text = nQfinshCost.ToString();
        labFull.text = nQFullStarCost.ToString();
        // When VIP entry 101 is above 0, the teleport label is empty and the VIP icon shows.
        // Otherwise the label shows how many transfer goods the player owns.
        labFeixie.text = MyVip.GetVipCountByIndex(101) > 0 ? string.Empty : UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(UnitySingleton<DataManager>.Instance.transferInfo.goodsName).ToString();

        vipIcon.SetActive(MyVip.GetVipCountByIndex(101) > 0);
        
        UpdateStar();
    }

    public static void SetUpdateCurrency()
    {
        updateCurrency = true;
    }

    /// <summary>
    /// Shows the Gem total and skips the update while the label is unset.
    /// </summary>
    private void ShowMyCurrency()
    {
        if (lab_coupon != null)
        {
            lab_coupon.text = Helper.GetNumShowString(GameCurrency.Gem, 0);
        }
    }

    static public void SendQuest()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_QUERYREWARDQUESTDETAIL>();
    }

    /// <summary>
    /// Clears the quest identity and the finished flag before the base hide, so stale data is not
    /// shown on reopen.
    /// </summary>
    public override void Hide()
    {
        nGroupID = 0;
        nQuestID = 0;
        GoldNum = 0;
        isFinished = false;
        
        base.Hide();
    }

    /// <summary>
    /// Used after the player leaves to pursue the quest. It also clears the base class's reopen
    /// information.
    /// </summary>
    public void MyAutoHide()
    {
        nGroupID = 0;
        nQuestID = 0;
        isFinished = false;

        ClearReOpenInfo();
        Hide();
    }

    public void _OnClose()
    {
        Hide();
    }

    /// <summary>
    /// Checks run in this order: star cap, then free refresh, then currency. Type 53 opens the
    /// purchase tip only when the cost exceeds Coupons. With enough coupons it falls to the last
    /// branch, which confirms or sends. Type 51 always goes through the gold tip.
    /// </summary>
    public void _RefreshFree()
    {
        if (nStarLv >= MAX_STAR)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(160066));
            return;
        }
        if (nFreeFresh > 0)
        {
            SendRefresh(0);
            return;
        }
        if (nPayFreshType == 53 && nPayFreshCost > GameCurrency.Coupons)
        {
            UnitySingleton<UIManager>.Instance.TryGoodsTip_Coupon(nPayFreshCost, 160104, KeyType.Xuanshang_Refresh, TrySendRefresh0);
        }
        else if (nPayFreshType == 51)
        {
            UnitySingleton<UIManager>.Instance.TryGoodsTip_Gold(nPayFreshCost, 160104, KeyType.Xuanshang_Refresh, TrySendRefresh0);
        }
        else
        {
            if (LocalSetting.GetOnlineSetting(Key_R) < 0)
            {
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel,
                    string.Format(UnitySingleton<DataManager>.Instance.GetString(160065), GameCurrency.GetCurrencyName(nPayFreshType), nPayFreshCost),
                    MessageDisposType.Xuanshang_Refresh, OnMessageTip, null);
            }
            else
            {
                SendRefresh(0);
            }
        }
    }

    void TrySendRefresh1()
    {
        SendRefresh(1);
    }

    void TrySendRefresh0()
    {
        SendRefresh(0);
    }

    /// <summary>
    /// Callers use type 0 for a normal refresh and type 1 for full stars. The reply arrives through
    /// SetData.
    /// </summary>
    void SendRefresh(int type)
    {
        MSGC2S_REFRESHSTARREWARDQUEST msg = new MSGC2S_REFRESHSTARREWARDQUEST();
        msg.nType = type;
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_REFRESHSTARREWARDQUEST>(msg);
    }

    /// <summary>
    /// Only the OK button sends. A ticked box stores 1 under that action's key, so its dialog is
    /// skipped from then on.
    /// </summary>
    private void OnMessageTip(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        switch (messageType)
        {
            case MessageDisposType.Xuanshang_Refresh:
                if (Event == EBtnType.OK)
                {
                    if (bCheck)
                    {
                        LocalSetting.SetOnlineSetting(Key_R, 1);
                    }
                    SendRefresh(0);
                }
                break;
            case MessageDisposType.Xuanshang_Full:
                if (Event == EBtnType.OK)
                {
                    if (bCheck)
                    {
                        LocalSetting.SetOnlineSetting(Key_Fu, 1);
                    }
                    SendRefresh(1);
                }
                break;
            case MessageDisposType.Xuanshang_Finish:
                if (Event == EBtnType.OK)
                {
                    if (bCheck)
                    {
                        LocalSetting.SetOnlineSetting(Key_Fi, 1);
                    }
                    SendFinishNow();
                }
                break;
        }
    }

    /// <summary>
    /// Proceeds when either Gem or Coupons alone covers the cost. Otherwise it shows the
    /// missing-goods tip for currency 52's goods.
    /// </summary>
    public void _FullStar()
    {
        if (nStarLv >= MAX_STAR)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(160066));
            return;
        }
        if (GameCurrency.Gem >= nQFullStarCost || GameCurrency.Coupons >= nQFullStarCost)
        {
            if (LocalSetting.GetOnlineSetting(Key_Fu) < 0)
            {
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel, 
                    string.Format(UnitySingleton<DataManager>.Instance.GetString(530524), nQFullStarCost),
                    MessageDisposType.Xuanshang_Full, OnMessageTip, null);
            }
            else
            {
                SendRefresh(1);
            }
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
        }
    }

    /// <summary>
    /// Uses the same affordability rule and dialog key pattern as _FullStar, without the star cap.
    /// </summary>
    public void _FinishNow()
    {
        if (GameCurrency.Gem >= nQfinshCost || GameCurrency.Coupons >= nQfinshCost)
        {
            if (LocalSetting.GetOnlineSetting(Key_Fi) < 0)
            {
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel, 
                    string.Format(UnitySingleton<DataManager>.Instance.GetString(530524), nQfinshCost),
                    MessageDisposType.Xuanshang_Finish, OnMessageTip, null);
            }
            else
            {
                SendFinishNow();
            }
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
        }
    }

    public void _Get()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_ACHIEVEREWARDQUEST>();
    }

    public void _GetRandom()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_ACHIEVEREWARDTURNTABLE>();
    }

    public void SendFinishNow()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_QSHELLOUTREWARDQUEST>();
    }

    /// <summary>
    /// Once the quest is finished, pathing is refused with a tip. Otherwise the window hides so the
    /// player can move.
    /// </summary>
    public void _FindWay()
    {
        if (isFinished)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(801324));
        }
        else
        {
            int findResult = 0;
            QuestManager.QuestFindWay(nGroupID, nQuestID, ref findResult, EQuestState.NULL, null);
            MyAutoHide();
        }
    }

    public void _TransferTo()
    {
        if (isFinished)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(801324));
        }
        else
        {
            TransferManager.Transfer_Quest(nGroupID, nQuestID, 1);
            MyAutoHide();
        }
    }
    
	/// <summary>
	/// The chest is turned off and then on, so it is re-enabled even if it was already active. The
	/// coroutine runs on the App singleton, so it keeps going even if this window is deactivated.
	/// </summary>
	void OpenChuanSongMen()
    {
        UnitySingleton<SoundManager>.Instance.PlaySound(2031);

		UIBox.SetActive(true);
        chest_epic.SetActive(false);
        chest_epic.SetActive(true);
        UnitySingleton<App>.Instance.StartCoroutine(ShowGoods());
    }

    /// <summary>
    /// After 2.8 seconds the box is hidden and the reward item is shown with GoldNum.
    /// </summary>
    IEnumerator ShowGoods()
    {
        yield return new WaitForSeconds(2.8f);

        UIBox.SetActive(false);
        UIGoods.transform.FindChild("ItemMyGoods").GetComponent<Item_Good>().SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(QuestManager.GetRewardIndex(2)), GoldNum);
        UIGoods.SetActive(true);
    }

    /// <summary>
    /// Each flag is cleared before it is handled, and handlers run in a fixed order, so a redraw
    /// comes before a star update raised in the same tick.
    /// </summary>
    void FixedUpdate()
    {
        if (bUpdateData)
        {
            bUpdateData = false;
            UpdateData();
        }

        if (bSendQuest)
        {
            bSendQuest = false;
            SendQuest();
        }

        if (bUpdateStar)
        {
            bUpdateStar = false;
            UpdateStar();
        }

        if (updateCurrency)
        {
            updateCurrency = false;
            ShowMyCurrency();
        }

        // Switches to g1 in the same way as UpdateData's quota branch, without reading any quest
        // fields.
        if (bRandomData)
        {
            bRandomData = false;

            InitComponent();

            this.StartCoroutine(InitEffect());

            g0.SetActive(false);
            g1.SetActive(true);
            btnClose.SetActive(false);
        }

        if (bePlayEffect)
        {
            bePlayEffect = false;

            OpenChuanSongMen();
        }
    }


    
}
