using UnityEngine;
using System.Collections.Generic;

public class UITopRight_Btn : MonoBehaviour
{
    private const int BtnMaxNum = 7;
    private List<GameObject> fBtnList = new List<GameObject>();

    // 界面初始状态
    private int cur_state = 0;
    private bool bInit = false;
    private bool bShowRBtnlist = true;
    // 右侧功能按钮
    private GameObject functionList;
    // 房间功能按钮
    private GameObject roomList;
    // 竞技功能按钮
    private GameObject arenaBtn;
    public UIQABtn qaBtn;
    private GameObject Btn_RoomBlessing;
    private GameObject Btn_RoomPower;
    private TopRightBtnType curType;
    private UILabel labRoomTime;
    // 副本之前的状态
    private int curRoomState = 0;
    public static bool bHaveNPGift = false;
    public static bool bHaveBEGift = false;
    public static bool bHaveOccStep = false;
    private UILabel Lab_CountDown;
    private GameObject effect;
    private GameObject NPGRed;
    private GameObject RedWelfare;
    private GameObject RedRank;
    private GameObject RedFirstRecharge;
    private GameObject RedCumuRecharge;
    private GameObject RedRecharge;
    private GameObject RedLottery;
    private GameObject RedBGift;
    private GameObject RedQCT;
    private GameObject RedTradeB;
    private GameObject RedRecActive;
    private GameObject RedAll;
    private GameObject btnFirstRecharge;
    private GameObject btnRecharge;
    private GameObject btnRecActive;
    private GameObject btnCumuRecharge;
    private GameObject btnBeginActive;
    private GameObject baseBtn;
    private GameObject allBtn;
    private TweenPosition tp_btn_all;
    private TweenScale ts_btn_all;
    private TweenRotation tr_scale_btn;
    private TweenScale ts_copyroom_btn;
    private TweenScale ts_function_btn;
    private int DefaultPos = 2;

    #region 监听
    public static bool up_red_tip = false;
    private int cur_state_room;
    private static int _ExitCountdown;
    private GameObject objFirstRechargeSpecialEffect;
    private GameObject objKaiFuKuangHuangSpecialEffect;
    public static bool refreshRecActiveShow;
    public static bool up_occ_step;
    private GameObject btnAwakeOcc;
    private GameObject btnLuckyDial;
    public static bool up_LuckyDial;
    private Dictionary<int, int> TargetValue = new Dictionary<int, int>();
    private List<int> StrId = new List<int>();
    private List<int> TypeId = new List<int>();
    private static bool showFRSE = true;
    private static bool showKFKHSE = true;
    void Init() 
    {
        if (!bInit)
        {
            bInit = true;
            // Init runs only once, guarded by bInit. Every field looked up here is null until
            // then, so callers must go through InitUI before Show, ShowFunctionBtn or any refresh.
            // Each FindChild path must match the prefab hierarchy exactly, or the following
            // .gameObject or GetComponent call fails.
            functionList = transform.FindChild("FunctionBtnList").gameObject;
            roomList = transform.FindChild("RoomBtnList").gameObject;
            baseBtn = transform.FindChild("FunctionBtnList/Btn_Base").gameObject;
            allBtn = transform.FindChild("FunctionBtnList/Btn_All").gameObject;
            tp_btn_all = allBtn.TryGetComponent<TweenPosition>();
            ts_btn_all = allBtn.TryGetComponent<TweenScale>();
            ts_copyroom_btn = roomList.TryGetComponent<TweenScale>();
            ts_function_btn = functionList.TryGetComponent<TweenScale>();
            Btn_RoomBlessing = roomList.transform.FindChild("Btn_RoomBlessing").gameObject;
            Btn_RoomPower = roomList.transform.FindChild("Btn_RoomPower").gameObject;
            arenaBtn = transform.FindChild("RoomBtnList/Btn_LeaveArena").gameObject;
            qaBtn = transform.FindChild("UIQA").GetComponent<UIQABtn>();
            tr_scale_btn = transform.FindChild("FunctionBtnList/Btn_Base/Btn_Scale").GetComponent<TweenRotation>();
            labRoomTime = transform.FindChild("RoomBtnList/Time").GetComponent<UILabel>();
            RedCumuRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_CumuRecharge/Icon_red").gameObject;
            RedFirstRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_FirstRecharge/Icon_red").gameObject;
            RedRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_Recharge/Icon_red").gameObject;
            RedWelfare = transform.FindChild("FunctionBtnList/Btn_All/Btn_Welfare/Icon_red").gameObject;
            RedTradeB = transform.FindChild("FunctionBtnList/Btn_All/Btn_TradeBattleCity/Icon_red").gameObject;
            RedLottery = transform.FindChild("FunctionBtnList/Btn_All/Btn_Lottery/Icon_red").gameObject;
            RedQCT = transform.FindChild("FunctionBtnList/Btn_All/Btn_QCT/Icon_red").gameObject;
            RedBGift = transform.FindChild("FunctionBtnList/Btn_Base/Btn_BeginActive/Icon_red").gameObject;
            RedRank = transform.FindChild("FunctionBtnList/Btn_All/Btn_Rank/Icon_red").gameObject;
            Lab_CountDown = transform.FindChild("FunctionBtnList/Btn_All/Btn_NewPlayerGift/Lab_CountDown").GetComponent<UILabel>();
            effect = transform.FindChild("FunctionBtnList/Btn_All/Btn_NewPlayerGift/effect").gameObject;
            NPGRed = transform.FindChild("FunctionBtnList/Btn_All/Btn_NewPlayerGift/Icon_red").gameObject;
            btnFirstRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_FirstRecharge").gameObject;
            btnRecActive = transform.FindChild("FunctionBtnList/Btn_Base/Btn_RecActive").gameObject;
			btnRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_Recharge").gameObject;
			btnCumuRecharge = transform.FindChild("FunctionBtnList/Btn_Base/Btn_CumuRecharge").gameObject;
			btnBeginActive = transform.FindChild("FunctionBtnList/Btn_Base/Btn_BeginActive").gameObject;
			btnAwakeOcc = transform.FindChild("FunctionBtnList/Btn_Base/Btn_Awake").gameObject;
			btnLuckyDial = transform.FindChild("FunctionBtnList/Btn_Base/Btn_LuckyDial").gameObject;
			RedAll = transform.FindChild("FunctionBtnList/Btn_Base/Icon_red").gameObject;
			RedRecActive = btnRecActive.transform.FindChild("Icon_red").gameObject;
            objFirstRechargeSpecialEffect = btnFirstRecharge.transform.FindChild("effect_xuanzhuan").gameObject;
            objKaiFuKuangHuangSpecialEffect = btnBeginActive.transform.FindChild("effect_xuanzhuan").gameObject;
            SetAllBtnPos();
        }
    }
    void SetAllBtnPos() 
	{
		// DefaultPos is reset to 2 on each call, then raised by one for a recharge button and one
		// for the begin-active button. These are the base-row slots that GetFBtnPosition skips.
		// Example: both shown gives 4, so the first function button lands in slot 4.
		DefaultPos = 2;
		int maxF = 0;

		// 充值按钮
		btnRecharge.SetActive(false);
		btnCumuRecharge.SetActive(false);
		btnFirstRecharge.SetActive(false);

		bool bRecharge = false;
		// Only one recharge button is shown, in priority order: first recharge while its State is
		// not 2, then cumulative recharge while the end day is above 0, then plain recharge.
		// SetChargeBtnState repeats this same chain and the two must stay in step.
		if(DataManager.AppConfig.FunctionCanUse(4) && UIFirstRecharge.State != 2)
		{
			bRecharge = true;
			btnFirstRecharge.SetActive(true);
		}
		else if(DataManager.AppConfig.FunctionCanUse(23) && UnitySingleton<DataManager>.Instance.nCumuRechargeEndDay > 0)
		{
			bRecharge = true;
			btnCumuRecharge.SetActive(true);
		}
		else if(DataManager.AppConfig.FunctionCanUse(2))
		{
			bRecharge = true;
			btnRecharge.SetActive(true);
		}
		else
		{
			bRecharge = false;
		}

		if(bRecharge)
		{
			DefaultPos++;
			// The slot spacing is 80, so -240 is slot 3 when a recharge button sits before it and
			// -160 is slot 2 when none does.
			btnBeginActive.transform.localPosition = new Vector3(-240f,0f,0f);
		}
		else
		{
			btnBeginActive.transform.localPosition = new Vector3(-160f,0f,0f);
		}

		//	开服大礼包
		bool bShowBeginActiveBtn = CheckHaveBeginActive();
		if(bShowBeginActiveBtn) DefaultPos++;
		btnBeginActive.SetActive(bShowBeginActiveBtn);

        // The order of these calls sets the order of the buttons in fBtnList on first build. Later
        // calls only toggle visibility.
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_Auction").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(40, false), maxF++);
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_QCT").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(42, false), maxF++);
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_MyBoss").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(37, false), maxF++);
		SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_Welfare").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(32, false), maxF++);
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_Lottery").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(11, false), maxF++);
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_TradeBattleCity").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(53, false), maxF++);
        SetFBtnPos(transform.FindChild("FunctionBtnList/Btn_All/Btn_Rank").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse(45, false), maxF++);
    }
		
	// 根据当前充值状态设置充值按钮，在初始化和购买首冲成功时调用
	public void SetChargeBtnState()
	{
		btnRecharge.SetActive(false);
		btnCumuRecharge.SetActive(false);
		btnFirstRecharge.SetActive(false);

		if(DataManager.AppConfig.FunctionCanUse(4) && UIFirstRecharge.State != 2)
		{
			btnFirstRecharge.SetActive(true);
		}
		else if(DataManager.AppConfig.FunctionCanUse(23) && UnitySingleton<DataManager>.Instance.nCumuRechargeEndDay > 0)
		{
			btnCumuRecharge.SetActive(true);
		}
		else if(DataManager.AppConfig.FunctionCanUse(2))
		{
			btnRecharge.SetActive(true);
		}
	}

	//	红点刷新
	public void UpdateRedTip ()
	{
		RedFirstRecharge.SetActive(UIFirstRecharge.State == 1);
		RedWelfare.SetActive(UIWelfare.HaveRedTip);
		RedTradeB.SetActive(UITradeBattle.HaveRedTip);
		RedRank.SetActive(UIRankTitle.RedTip);
		RedCumuRecharge.SetActive(UIRechargeSyetem.HaveRedTip);
		RedRecharge.SetActive(UIRechargeSyetem.HaveRedTip);
        RedRecActive.SetActive(UIRecActives.HaveRedTip || UIRecARank.haveCostRankRed || UIRecARank.haveRechargeRankRed);
		RedLottery.SetActive(UILottery.RedTip);
		RedBGift.SetActive(UIBeginActive.HaveRedTip);
		RedQCT.SetActive(false);
		transform.FindChild("FunctionBtnList/Btn_All/Btn_DayTarget/Icon_red").gameObject.SetActive(UIGameActive.HaveRewardCanGet);
		// The first-recharge button visibility is re-applied here using the same rule as
		// SetChargeBtnState.
		transform.FindChild("FunctionBtnList/Btn_Base/Btn_FirstRecharge").gameObject.SetActive(DataManager.AppConfig.FunctionCanUse(4) && UIFirstRecharge.State != 2);
		// The combined dot on the base button covers the individual dots listed here. RedQCT is
		// always off and is not included.
		RedAll.gameObject.SetActive(UIFirstRecharge.State == 1 || UIWelfare.HaveRedTip || UITradeBattle.HaveRedTip || UIRankTitle.RedTip || UILottery.RedTip || UIBeginActive.HaveRedTip || UIRechargeSyetem.HaveRedTip|| UIRecActives.HaveRedTip);
	}
		
    public void SetFBtnPos(GameObject obj, bool bshow, int pos)
    {
        obj.SetActive(bshow);
        for (int i = 0; i < fBtnList.Count; i++)
        {
            // Buttons are matched by GameObject name. A button already in the list only has its
            // visibility updated, and its list position stays where it was first inserted. Two
            // different buttons with the same name would be treated as one.
            if (fBtnList[i].name.Equals(obj.name))
            {
                return;
            }
        }
        // A pos beyond the current count appends instead of throwing. Because SetAllBtnPos passes
        // 0,1,2... in order, the first call builds the list in that order.
        if (pos > fBtnList.Count)
        {
            fBtnList.Add(obj);
        }    
        else
        {
            fBtnList.Insert(pos, obj);
        }    
    }
    /// <summary>
    /// Active buttons get consecutive slots first. Inactive ones are placed after them, so hidden
    /// buttons never leave a gap. Call this after every change to a button's activeSelf or to the
    /// special buttons, because positions are not updated by themselves.
    /// </summary>
    public void SortFBtn()
    {
        int newFpos = 0;
        for(int i = 0; i< fBtnList.Count;i++)
        {
            if(fBtnList[i].activeSelf)
            {
                fBtnList[i].transform.localPosition = GetFBtnPosition(newFpos++);
                fBtnList[i].transform.localScale = Vector3.one;
            }
        }
        for (int i = 0; i < fBtnList.Count; i++)
        {
            if (!fBtnList[i].activeSelf)
            {
                fBtnList[i].transform.localPosition = GetFBtnPosition(newFpos++);
                fBtnList[i].transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// 右侧按钮已排序
    /// </summary>
    private Vector3 GetFBtnPosition(int pos, bool haveSpecialPos = true)
    {
        if (haveSpecialPos)
        {
            // Grid slots are counted right to left, then top to bottom, with BtnMaxNum (7) per row
            // and 80 units per slot. The first DefaultPos slots are kept for the base-row buttons.
            // Once the index reaches the second row, it also skips the special buttons that
            // SetSpecialBtnPos placed at slots 7 and up. Example: DefaultPos 4, index 3 and two
            // special buttons active: 3+4 = 7, 7 >= 7, so 7+2 = 9, giving X=2, Y=1 and the
            // position (-160, -80, 0).
            pos += DefaultPos;
            if(pos >= BtnMaxNum)
            {
                pos += GetSpecialBtnShowNum();
            }
        }
        
        // With haveSpecialPos false, the index is used as given. This is how the special buttons
        // take slots 7, 8 and 9, at the start of the second row.
        int X = pos % BtnMaxNum;
        int Y = pos / BtnMaxNum;
        return new Vector3(0 - X * 80, 0 - Y * 80, 0);
    }


    /// <summary>
    /// 右侧按钮缩放
    /// </summary>
    public void OnClickBtnScale()
    {
        // Toggles: state 0 requests state 1, and state 1 requests state 0.
        TopRightBtnScale(cur_state == 0);
    }

    public void TopRightBtnScale(bool bShowAll,float time = -1)
    {
        // Any negative time means the default of 0.2 seconds.
        if (time < 0) time = .2f;
        // The cur_state check makes repeated calls with the same request do nothing. State 1
        // rotates Btn_Scale and shrinks Btn_All to zero; state 0 reverses both.
        if(bShowAll && cur_state != 1)
        {
            cur_state = 1;
            // The tween is disabled before its from, to and duration are changed, and
            // ResetToBeginning is called before enabling it again. This restarts it from the new
            // start value instead of continuing from wherever it was.
            tr_scale_btn.enabled = false;
            tr_scale_btn.to = Vector3.zero;
            tr_scale_btn.from = new Vector3(0, 0, -180f);
            tr_scale_btn.ResetToBeginning();
            tr_scale_btn.duration = time;
            tr_scale_btn.enabled = true;
            ts_btn_all.enabled = false;
            ts_btn_all.to = Vector3.zero;
            ts_btn_all.from = Vector3.one;
            ts_btn_all.ResetToBeginning();
            ts_btn_all.duration = time;
            ts_btn_all.enabled = true;

        }
        else if(!bShowAll && cur_state != 0)
        {
            cur_state = 0;
            tr_scale_btn.enabled = false;
            tr_scale_btn.to = new Vector3(0,0,-180f);
            tr_scale_btn.from = Vector3.zero;
            tr_scale_btn.ResetToBeginning();
            tr_scale_btn.duration = time;
            tr_scale_btn.enabled = true;
            ts_btn_all.enabled = false;
            ts_btn_all.to = Vector3.one;
            ts_btn_all.from = Vector3.zero;
            ts_btn_all.ResetToBeginning();
            ts_btn_all.duration = time;
            ts_btn_all.enabled = true;
        }
    }


    /// <summary>
    /// 设置右侧按钮的相关状态
    /// </summary>
    public void BtnScaleServerType(bool bShow, TopRightBtnType btnType)
    {
            // When hiding, the bar falls back to the function list and collapses it. When showing,
            // the requested list is set, and then the function list is hidden and the room list
            // forced visible, whatever type was passed.
            if (!bShow)
            {
                ShowBtnListType(TopRightBtnType.Btn_Function);
                TopRightBtnScale(bShow);
				
            }
            else if (bShow)
            {
                ShowFunctionBtn(btnType);
                functionList.SetActive(false);
                roomList.SetActive(true);
            }
            if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_CRYSTALMARK)
            {
                if (bShow)
                    UnitySingleton<UIManager>.Instance.ShowUIByID(UI_ID_NAME.UITreadeWarBlwarkC);
                else
                    UnitySingleton<UIManager>.Instance.HideUIByID(UI_ID_NAME.UITreadeWarBlwarkC);
            }
    }

    public void ShowBaseBtn()
    {
    }

    public void RBtnListMoveEnd()
    {
        if (!bShowRBtnlist)
        {
            ShowFunctionBtn(curType);
        }
    }

    #endregion
    #region 对外接口

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitUI()
    {
        Init();
    }

    public void HideOtherBtn()//副本前的界面隐藏
    {
        functionList.SetActive(false);
        roomList.SetActive(false);
        labRoomTime.gameObject.SetActive(false);
    }
    public void Show()
    {
        // The target lists and the room state are cleared, and all three refresh flags are raised,
        // so the red dots, occupation step and lucky dial are rebuilt on the next fixed step after
        // the bar is shown.
        curRoomState = 0;
        TargetValue.Clear();
        StrId.Clear();
        TypeId.Clear();
        ShowServerTypeUI();
        up_red_tip = true;
        up_occ_step = true;
        up_LuckyDial = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置按钮列表
    /// </summary>
    public void ShowFunctionBtn(TopRightBtnType type)
    {
        // None keeps the previous type, so curType never becomes None through this method.
        if(type == TopRightBtnType.None)
            type = curType;
        ShowBtnListType(type);
        curType = type;
    }
    /// <summary>
    /// 显示指定的按钮列表
    /// </summary>
    public void ShowBtnListType(TopRightBtnType type)
    {
        if(type == TopRightBtnType.Btn_Function || type == TopRightBtnType.Btn_Room)
        {
            if(UnitySingleton<UIManager>.Instance.SelectObject != null)
                UnitySingleton<UIManager>.Instance.ShowNPCHead();
        }
        baseBtn.SetActive(type == TopRightBtnType.Btn_Function);
        functionList.SetActive(type == TopRightBtnType.Btn_Function);
        roomList.SetActive(type == TopRightBtnType.Btn_Room);
        if(type == TopRightBtnType.Btn_Room)
        {
            // In the room list the time label stays as it is while a countdown runs. Otherwise it
            // is hidden.
            if(!bStartCountDown)
            {
                labRoomTime.gameObject.SetActive(false);
            }
        }
        else
        {
            labRoomTime.gameObject.SetActive(false);
        }
        arenaBtn.SetActive(type == TopRightBtnType.Btn_Arena);
        // Only map 4502 shows the power and blessing buttons, and each depends on its flag being
        // 1. With no active room info, both are hidden and the method returns, after the list
        // visibility above has already been applied.
        if(type == TopRightBtnType.Btn_Room && SceneManager.CurMapID == 4502u)
        {
            AcCopyInfo _info = UnitySingleton<DataManager>.Instance.GetMyActiveRoomInfo();
            if(_info == null)
            {
                Btn_RoomPower.SetActive(false);
                Btn_RoomBlessing.SetActive(false);
                return;
            }
            Btn_RoomPower.SetActive(_info.bPower == 1);
            Btn_RoomBlessing.SetActive(_info.bBlessing == 1);
        }
        else
        {
            Btn_RoomPower.SetActive(false);
            Btn_RoomBlessing.SetActive(false);
        }
    }

    
    /// <summary>
    /// 按钮点击
    /// </summary>
    public void OnClick(string strBTN)
    {
        switch (strBTN)
        {
            case "Btn_HeadShow":
                OpenRolePro();
                break;
            case "Btn_Forging":
                UnitySingleton<UIManager>.Instance.ShowEquipmentUI(EquipUIType.Upgrade);
                break;
            case "Btn_Room":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRoom);
                break;
            case "Btn_MyBoss":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIWorldBOSS);
                break;
            case "Btn_leave":
                int nMsgID = 0;

                if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY
                    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_THOUSANDTOWERS
                    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_LEADERWAR
                    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FVE
                    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_DEVILLACEY
                    || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_MAGICPORTAL
                    || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_LOADBALANCE
                    || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_DIMEN
                    || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_SPECIALCOPY
                    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_CRYSTALMARK)
                {
                    // A map value of 0 means no specific leave text, so message 150137 is used. In
                    // scene types not listed here and outside the cross-server battlefield, nMsgID
                    // stays 0.
                    if (UnitySingleton<SceneManager>.Instance.GetMapRoomOutTipDes((int)SceneManager.CurMapID) == 0)
                    {
                        nMsgID = 150137;
                    }
                    else
                    {
                        nMsgID = UnitySingleton<SceneManager>.Instance.GetMapRoomOutTipDes((int)SceneManager.CurMapID);
                    }
                }
                else if (SceneManager.NowInCrossBattlefield)
                {
                    nMsgID = 150319;
                }
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, nMsgID, MessageDisposType.LeaveRoom, OnEvnetSend);
                break;
            case "Btn_Pet":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIGenie);
                break;
            case "Btn_Scale":
                OnClickBtnScale();
                break;
            case "Btn_Social":
                UISocialMail.Open();
                break;
            case "Btn_Achieve":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAchievement);
                break;
            case "Btn_DayTarget":
                UnitySingleton<UIManager>.Instance.ShowGameActive(UIGACITVE_TYPE.DAYACTIVE);
                break;
            case "Btn_PVP":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIPVPActive);
                break;
            case "Btn_Auction":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAuction);
                break;
            case "Btn_Lottery":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UILottery);
                break;
            case "Btn_LeaveArena":
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 150253, MessageDisposType.LeaveArena, OnEvnetSend);
                break;
            case "Btn_ShenMo":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIDeityDemon);
                break;
            case "Btn_Mall":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIMall);
                break;
            case "Btn_Ride":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRideSystem);
                break;
            case "Btn_Totem":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITotem);
                break;
            case "Btn_Rank":
                UnitySingleton<UIManager>.Instance.OpenRank(ERANKLIST.RANK_USER_LEVEL);
                break;
            case "Btn_Recharge"://普通充值
                //		开始充值
                UnitySingleton<UIManager>.Instance.OpenRecharge();
                break;
            case "Btn_CumuRecharge":    //累计充值
                UIRechargeSyetem.wantOpenUI = UIRecSyetem_Type.CumulativeRecharge;
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRechargeSystem);
                break;
            case "Btn_Welfare":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIWelfare);
                break;
            case "Btn_TradeBattleCity":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITradeBattle);
                break;
            case "bg":
                UnitySingleton<DataManager>.Instance.RoomFindRole();
                break;

            case "Btn_NewPlayerGift":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UINewPlayerGift);
                break;
            case "Btn_BeginActive":
                // Clicking a button turns off its rotating effect. The flag is static, so the
                // effect stays off across scenes until ClearSpecialEffectState runs.
                showKFKHSE = false;
                ShowSpecialEffect();
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBeginActive);
                break;
            case "Btn_FirstRecharge":
                showFRSE = false;
                ShowSpecialEffect();
				// The first-recharge query is sent before the window opens.
				UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_MC_FSTCHARGE_QUERY>();
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIFirstRecharge);
                break;
            case "Btn_QCT":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIThousandTower);
                break;
            case "Btn_RoomPower":
                UIExpRoomBuy.wantShowType = 1;
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIExpRoomBuy);
                break;
            case "Btn_RoomBlessing":
                UIExpRoomBuy.wantShowType = 2;
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIExpRoomBuy);
                break;
			case "Btn_Awake":
				OpenUIAwake();
				break;
			case "Btn_LuckyDial":
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIQmKamPo);
				break;
        }
    }

	// 打开转职UI
	void OpenUIAwake()
	{
		// Active job quests are checked first, then quests that can be taken. GetCanGetList is
		// called before reading QuestCanGetList. If neither has a job quest, only a system tip is
		// shown.
		for(int i = 0; i < UnitySingleton<QuestManager>.Instance.NowQuestList.Count; i ++)
		{
			if(UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_JOB)
			{
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAwakeSystem);
				return;
			}
		}

		UnitySingleton<QuestManager>.Instance.GetCanGetList();
		for(int i = 0; i < UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count; i ++)
		{
			if(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == EQuestType.QUESTTYPE_JOB)
			{
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAwakeSystem);
				return;
			}
		}

		UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(530829));
	}

    /// <summary>
    /// 退出时候弹出的消息框接口函数
    /// </summary>
    public void OnEvnetSend(MessageDisposType mType,bool bCheck, EBtnType Event)
    {
        switch (mType)
        {
            case MessageDisposType.LeaveRoom://离开副本  
                // Only the OK button acts. For leaving a room, the battle info panel is hidden if
                // it exists and Global.LifeTime is set to 0. Unlike the arena branch, no message
                // is sent here.
                if (Event == EBtnType.OK)
                { 
                    if (UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIBattle_TInfo) != null)
                    {
                        UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIBattle_TInfo).GetComponent<UIBattle_TInfo>().Hide();
                    }
                    Global.LifeTime = 0;
                }
                break;
            case MessageDisposType.LeaveArena:
                if (Event == EBtnType.OK)
                {
                    UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_LEAVECOPYROOM>();
                    if (UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIArena_Top) != null)
                    {
                        UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIArena_Top).GetComponent<UIArena_Top>().Hide();
                    }
                }
                break;
        }
    }
    #endregion

    #region 角色属性、装备
    void OpenRolePro()
    {
        // The open callback is registered before Open, so OnUIOpen runs for id 16 and switches the
        // role window to its property page.
        UnitySingleton<UIManager>.Instance.AddOpenEvent(16, OnUIOpen);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRoleMain);
    }

    void OnUIOpen(int uID)
    {
        switch (uID)
        {
            case 16:
                UIRoleMainCtrl.OpenUIByType(EMainUIType.UIRoleProperty);
                break;

        }
    }
    #endregion

    #region 不同界面(房间码头，副本，安戈洛，世界BOSS，跨服战场)显示不同的右上角功能按钮
    /// <summary>
    /// 不同界面显示不同的右上角功能按钮
    /// </summary>
    public void ShowServerTypeUI()
    {
        // The countdown label is suppressed until ExitCountdown is set again in this scene.
        bStartCountDown = false;
        ShowSpecialEffect();
        TopRightBtnType type = UITopRight.GetBtnType();
        // A None type hides the whole bar and skips all layout work.
        if (type == TopRightBtnType.None)
        {
            Hide();
            return;
        }
        if (type == TopRightBtnType.Btn_Room)
        {
            //恶魔的赏金特殊处理 进入恶魔的赏金前关闭界面 需要在房间内重新显示出来
            if(SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_DEVILLACEY)
            {
                UIDuplicateScore.CurRoomID = (int)SceneManager.CurMapID;
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIDuplicateScore);
            }

            //主要是跨服战场显示不同位置 后续可以在CrunchScence等数据表中配置
            if (SceneManager.NowInCrossBattlefield)
                transform.FindChild("RoomBtnList/Btn_leave").localPosition = new Vector3(385f, -110f, 0f);
            else
                transform.FindChild("RoomBtnList/Btn_leave").localPosition = new Vector3(202f, 48f, 0f);
        }
        ShowFunctionBtn(type);
        btnRecActive.SetActive(UIRecActives.HaveRecActive);
        // SetSpecialBtnPos must run before SortFBtn, and the special buttons' active state must
        // already be set here, because SortFBtn uses GetSpecialBtnShowNum to shift second-row
        // function buttons.
        SetSpecialBtnPos();

        //然后动态设置AppConfig相关开启关闭按钮
        qaBtn.Show();
        // SetAllBtnPos resets DefaultPos, and SortFBtn depends on it, so SortFBtn has to come
        // after.
        SetAllBtnPos();
        SortFBtn();
        TopRightBtnScale(bShowRBtnlist, -1);
    }

    public static int ExitCountdown
    {
        get { return _ExitCountdown; }
        // Every assignment, including the decrement in SetRoomTime, also sets bStartCountDown to
        // true.
        set
        {
            bStartCountDown = true;
            _ExitCountdown = value;
        }
    }

    void _ShowCountDown()
    {
        if (ExitCountdown > 0)
        {
            labRoomTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531055), ExitCountdown);
            labRoomTime.gameObject.SetActive(true);
        }
        else
        {
            labRoomTime.gameObject.SetActive(false);
        }
    }
    void SetRoomTime()
    {
        // The countdown ticks once per second from FixedUpdate. When it reaches 0 while the room
        // list is current, the leave-room message is sent and ticking stops. A negative value
        // returns before any display or send.
        ExitCountdown -= 1;
        if (ExitCountdown < 0) return;
        // If the current list is not the room list, the value still decreases but nothing is shown
        // or sent.
        if (curType == TopRightBtnType.Btn_Room)
        {
            _ShowCountDown();
            if (ExitCountdown <= 0)
            {
                UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_LEAVECOPYROOM>();
                bStartCountDown = false;
            }
        }
    }
    void ShowSpecialEffect()
    {
        objFirstRechargeSpecialEffect.SetActive(showFRSE);
        objKaiFuKuangHuangSpecialEffect.SetActive(showKFKHSE);
    }
    public static void ClearSpecialEffectState()
    {
        showFRSE = true;
        showKFKHSE = true;
    }
    #endregion

	#region 新手礼包
	public void CanUseNewPlayerGift(){
	}
	#endregion

    #region 特殊按钮
    /// <summary>
    /// Special buttons fill slots from 7 onward in a fixed order: RecActive, LuckyDial, Awake. Only
    /// active ones take a slot. GetSpecialBtnShowNum must count the same three buttons, or function
    /// buttons on the second row will overlap them.
    /// </summary>
    void SetSpecialBtnPos()
    {
        int pos = 7;
        if(btnRecActive.activeSelf)
        {
            btnRecActive.transform.localPosition = GetFBtnPosition(pos++, false);
        }
        if(btnLuckyDial.activeSelf)
        {
            btnLuckyDial.transform.localPosition = GetFBtnPosition(pos++, false);
        }
        if(btnAwakeOcc.activeSelf)
        {
            btnAwakeOcc.transform.localPosition = GetFBtnPosition(pos++, false);
        }
    }
    int GetSpecialBtnShowNum()
    {
        int num = 0;
        if(btnRecActive.activeSelf)
            num++;
        if (btnLuckyDial.activeSelf)
            num++;
        if (btnAwakeOcc.activeSelf)
            num++;
        return num;
    }
    void ShowRecActive()
    {
        // This only acts while the button is hidden, so it can reveal RecActive but never hide it.
        if (btnRecActive != null && !btnRecActive.activeSelf)
        {
            btnRecActive.SetActive(UIRecActives.HaveRecActive);
            SetSpecialBtnPos();
            SortFBtn();
        }
    }
    public void ShowRecAvtive()
    {
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRecActives);
    }
    #endregion

    #region 特殊 - 转职
    void UpdateOccStepBtn()
    {
        bool show = CheckHaveOccStep();
        // When the button is going away, an open awake window is closed too, so it does not
        // outlive its entry point.
        if(!show)//隐藏如果打开，关闭UI
        {
            if(UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIAwakeSystem))
               UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIAwakeSystem);
        }
        btnAwakeOcc.gameObject.SetActive(show);
        SetSpecialBtnPos();
        SortFBtn();
    }
    bool CheckHaveOccStep()
    {
        // A pending step counted in OccStageStep always shows the button. Otherwise it shows only
        // below the max stage, when the next stage's info exists and the player's level meets its
        // limit. With no main player it returns false.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
            return false;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OccStageStep") > 0)
            return true;
        int stage = UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage;
        if (stage == UnitySingleton<DataManager>.Instance.GetMaxAwakeStage())
            return false;
        OccstageupStageInfo awakeInfo = UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(stage + 1);
        if (awakeInfo == null)
            return false;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < awakeInfo.LevelLimit)
            return false;
        return true;
    }
    #endregion

    #region 特殊 - 祈明抽搐
    void UpdatebtnLuckyDial()
    {
        // The lucky dial is visible only while HaveThisActive is above 0. Layout is redone because
        // it is a special button.
        btnLuckyDial.gameObject.SetActive(UIQmKamPo.HaveThisActive > 0);
        SetSpecialBtnPos();
        SortFBtn();
    }
    #endregion
    public void UpdateBeginObj()
    {
        return;
    }

    public void UpdateBeginActiveObj()
    {
        
    }
    public bool CheckHaveBeginActive()
    {
        return UIBeginActive.CheckBeginActive;
    }
    public static bool bStartCountDown = false;
    float useTime = 1;
    void FixedUpdate()
    {
        // Time.deltaTime returns the fixed step inside FixedUpdate, so this block runs about once
        // per second: the new-player-gift label and the room countdown.
        useTime -= Time.deltaTime;
        if (useTime < 0.01f)
        {
            useTime = 1.0f;
            if (UITopRight_Btn.bHaveNPGift)
            {
                ShowLab_CountDown();
            } 
            if (bStartCountDown)
            {
                SetRoomTime();
            }
        }
        
        // These static flags let other code request a refresh from anywhere. Each one is cleared
        // before its handler runs, so each request is handled once, on the next fixed step.
        if (refreshRecActiveShow)
        {
            refreshRecActiveShow = false;
            ShowRecActive();
        }
        if (up_red_tip)
        {
            up_red_tip = false;
            UpdateRedTip();
        }
        if(up_occ_step)
        {
            up_occ_step = false;
            UpdateOccStepBtn();
        }
        if(up_LuckyDial)
        {
            up_LuckyDial = false;
            UpdatebtnLuckyDial();
        }
    }
    public void ShowLab_CountDown()
    {
        // A remaining time of 0.01 or less counts as ready: the effect and red dot are shown, and
        // the label switches to string 190700 instead of the time left.
        effect.SetActive(UIManager.TimeForNPG <= 0.01f ? true : false);
        NPGRed.SetActive(UIManager.TimeForNPG <= 0.01f ? true : false);
        Lab_CountDown.text = UIManager.TimeForNPG > 0.01f ? MySingleton<Helper>.Instance.SetLastTimeShow(UIManager.TimeForNPG) : UnitySingleton<DataManager>.Instance.GetString(190700);
    }
}
