using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBottom_new : UIWindow
{
    public static bool bShowRBtnlist = false;

    private bool bInit;
    public static bool bRefreshRoleBtn = false;
    private GameObject uiChat;
    private UISpeaker uiSpeaker;
    private GameObject roleList;
    private TweenPosition role_tp;

    private GameObject RedAchieve;
    private GameObject RedHead;
    private GameObject RedForging;
    private GameObject RedPet;
    private GameObject RedFreind;
    private GameObject RedTotem;
    private GameObject RedTrade;
    private ParticleSystem ps;
    private UISlider exp;
    private UILabel labBottomTip;

    private GameObject btnUseRide;
    private GameObject btnList;
    private GameObject btnPK;
    private GameObject btnTradeOccupied;
    private GameObject btnCarriage;
    private GameObject btnBless;
    private GameObject btnHelp;
    private GameObject objOutBuilding;
    private GameObject objChat;
    private GameObject btnOffline;
    private GameObject btnSocial;
    private UILabel labChatCount;
    public static bool UpdateSocialBtn = false;
    private GameObject btnPrivateChat;
    private UILabel labPrivateChatCount;
    public static bool NewChatRedTip = false;
    private GameObject btnTradeWarInfo;
    private GameObject btnMathing;
    private GameObject btnTeamAp;

    public Transform GetLeftQueEffectFrom()
    {
        return transform.FindChild("LeftQueEffectFrom");
    }

    private void Init()
    {
        // Makes the lookups and button ordering run once, since InitUI runs again on every Show.
        if (bInit)
        {
            return;
        }
        bInit = true;
        this.uiChat = transform.FindChild("UIChat").gameObject;
        // The voice button is always hidden here.
        this.uiChat.transform.FindChild("BtnVoice").gameObject.SetActive(false);
        this.uiSpeaker = transform.FindChild("UISpeaker").GetComponent<UISpeaker>();
        this.roleList = transform.FindChild("RoleBtnList").gameObject;
        this.RedAchieve = transform.FindChild("RoleBtnList/Btn_Achieve/Icon_red").gameObject;
        this.RedHead = transform.FindChild("RoleBtnList/Btn_HeadShow/Icon_red").gameObject;
        this.RedForging = transform.FindChild("RoleBtnList/Btn_Forging/Icon_red").gameObject;
        this.RedPet = transform.FindChild("RoleBtnList/Btn_Pet/Icon_red").gameObject;
        this.RedFreind = transform.FindChild("RoleBtnList/Btn_Social/Icon_red").gameObject;
        this.RedTotem = transform.FindChild("RoleBtnList/Btn_Totem/Icon_red").gameObject;
        this.RedTrade = transform.FindChild("RoleBtnList/Btn_Trade/Icon_red").gameObject;
        this.labBottomTip = transform.FindChild("Lab_BottomTip").GetComponent<UILabel>();
        this.role_tp = transform.FindChild("RoleBtnList").GetComponent<TweenPosition>();
        this.exp = transform.FindChild("Slider_Exp").GetComponent<UISlider>();
        this.ps = transform.FindChild("Slider_Exp/effect").GetComponent<ParticleSystem>();
        this.btnUseRide = uiChat.transform.FindChild("Ride").gameObject;
        this.btnList = uiChat.transform.FindChild("BtnList").gameObject;
        this.btnPK = uiChat.transform.FindChild("BtnList/PKBuff").gameObject;
        this.objChat = uiChat.transform.FindChild("Chat").gameObject;
        this.btnCarriage = uiChat.transform.FindChild("BtnList/BtnCarriage").gameObject;
        this.btnTradeWarInfo = uiChat.transform.FindChild("BtnList/BtnTradeWar").gameObject;
        this.btnBless = uiChat.transform.FindChild("BtnList/BtnBless").gameObject;
        this.btnTradeOccupied = uiChat.transform.FindChild("BtnList/BtnTradeOccupied").gameObject;
        this.btnHelp = uiChat.transform.FindChild("BtnList/BtnHelp").gameObject;
        this.objOutBuilding = uiChat.transform.FindChild("Btn_OutBuilding").gameObject;
        this.btnOffline = uiChat.transform.FindChild("BtnList/BtnOffline").gameObject;
        this.btnSocial = uiChat.transform.FindChild("BtnList/BtnChat").gameObject;
        this.btnMathing = uiChat.transform.FindChild("BtnList/Btn_Battle").gameObject;
        this.labChatCount = this.btnSocial.transform.FindChild("lab").GetComponent<UILabel>();
        this.btnPrivateChat = uiChat.transform.FindChild("BtnList/BtnPrivateChat").gameObject;
        this.labPrivateChatCount = this.btnPrivateChat.transform.FindChild("lab").GetComponent<UILabel>();
        btnTeamAp = this.uiChat.transform.FindChild("BtnList/BtnTeam").gameObject;
        // Starts at 1 while the list is empty. Because 1 > Count, the first button is appended,
        // and each later one lands at index == Count and is effectively appended too. The
        // resulting order is the order of these calls.
        int order = 1;
        // Everything starts hidden. The Update* methods show buttons as their conditions become
        // true, and SortBtn packs them.
        SetBtnPos(btnPrivateChat, false, order++);
        SetBtnPos(btnSocial, false, order++);
        SetBtnPos(btnTeamAp, false, order++);
        SetBtnPos(btnPK, false, order++);
        SetBtnPos(btnOffline, false, order++);
        SetBtnPos(btnCarriage, false, order++);
        SetBtnPos(btnTradeWarInfo, false, order++);
        SetBtnPos(btnBless, false, order++);
        SetBtnPos(btnTradeOccupied, false, order++);
        SetBtnPos(btnHelp, false, order++);
        SetBtnPos(btnMathing, false, order++);
        // The popup row is built here once. ShowServerTypeUI calls SetAllBtnPos again to refresh
        // which buttons are unlocked, and that call reuses the existing order.
        SetAllBtnPos();
    }

    public override void InitUI()
    {
        Init();
        UpdateExp();
        UpdatePKBuff();
        base.InitUI();
    }

    public override void Show()
    {
        InitUI();
        base.Show();
    }

    /// <summary>
    /// strID 0 clears the tip instead of looking up a string.
    /// </summary>
    public void ShowBottomTip(int strID)
    {
        if (strID == 0)
        {
            this.labBottomTip.text = string.Empty;
        }
        else
        {
            this.labBottomTip.text = UnitySingleton<DataManager>.Instance.GetString(strID);
        }
    }

    private void SetAllBtnPos()
    {
        int id = 0;

        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_HeadShow").gameObject, true, id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Package").gameObject, true, id++);
        // Visibility depends on whether the function is unlocked. Hidden buttons stay in rBtnList,
        // so SortRBtn packs the visible ones first.
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Skill").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) FunctionType.FunctionType_Skill, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_HeCheng").gameObject, true, id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Pet").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) To_Client_Function.Client_Function_Genie, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Forging").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) To_Client_Function.Client_Function_Forge, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Social").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) To_Client_Function.Client_Function_Social, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Achieve").gameObject, true, id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_WingSystem").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) To_Client_Function.Client_Function_Wing, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Trade").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) To_Client_Function.Client_Function_Shop, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_Totem").gameObject, UnitySingleton<DataManager>.Instance.FunctionCanUse((uint) FunctionType.FunctionType_Totem, false), id++);
        SetRBtnPos(transform.FindChild("RoleBtnList/Btn_System").gameObject, true, id++);

        SortRBtn();
    }

    public void UpdateRedTip()
    {
        // Each dot mirrors a static flag owned by another window or manager. Call this after any
        // of those flags change.
        RedAchieve.SetActive(UIAchievement.RetTip);
        RedHead.SetActive(UIManager.RedTip_RoleMain);
        RedForging.SetActive(UIEquipment.RedTip);
        RedPet.SetActive(UIGenie.HaveRedTip);
        RedTotem.SetActive(UITotem.TotemRed);
        RedFreind.SetActive(NewChatRedTip);
        RedTrade.SetActive(TradeManager.RedTip);
    }

    private List<GameObject> rBtnList = new List<GameObject>();
    public void SetRBtnPos(GameObject obj, bool bshow, int pos)
    {
        // Visibility is always applied, even when the button is already listed.
        obj.gameObject.SetActive(bshow);
        // Matches by GameObject name, not by reference. A second call for an already listed button
        // only updates its visibility and keeps its original slot, so the order set on the first
        // call is permanent.
        for (int i = 0; i < rBtnList.Count; i++)
        {
            if (rBtnList[i].name.Equals(obj.name))
            {
                return;
            }
        }

        // Positions past the end are appended rather than inserted, which keeps List.Insert from
        // throwing when the ids start above the current count.
        if (pos > rBtnList.Count)
        {
            rBtnList.Add(obj);
        }
        else
        {
            rBtnList.Insert(pos, obj);
        }
    }

    private int MaxNum = 11;
    public void SortRBtn()
    {
        int num = 0;
        // Lifts the popup row by 90 units for each full block of MaxNum entries: 12 buttons with
        // MaxNum 11 gives 12 / 11 = 1, so y = 90. The count includes hidden buttons, because they
        // keep their slots.
        this.role_tp.transform.localPosition = new Vector3(0, (rBtnList.Count / MaxNum) * 90, 0);
        // Two passes: active buttons take the first slots in list order, then inactive ones are
        // parked in the slots after them, so visible buttons never leave a gap.
        for (int i = 0; i < rBtnList.Count; i++)
        {
            if (rBtnList[i].activeSelf)
            {
                rBtnList[i].transform.localPosition = GetRBtnPosition(num);
                num++;
            }
        }

        for (int i = 0; i < rBtnList.Count; i++)
        {
            if (!rBtnList[i].activeSelf)
            {
                rBtnList[i].transform.localPosition = GetRBtnPosition(num);
                num++;
            }
        }
    }

    private Vector3 GetRBtnPosition(int pos)
    {
        // Despite the names, "row" is the column index and "vec" is the row index. Position 13
        // with MaxNum 11 gives column 2, row 1, so x = -333 + 180 = -153 and y = -20 + 90 = 70.
        int row = pos % MaxNum;
        int vec = pos / MaxNum;
        float vecx = -333 + row * 90;
        float vecy = -20 + vec * 90;
        return new Vector3(vecx, vecy, 0);
    }

    public void ShowBattle()
    {

        // Opens a window only for the listed match type and state pairs. Any other combination
        // still hides the button.
        if (UnitySingleton<DataManager>.Instance.matchType == GameMatchType.MatchType_Battle)
        {
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBattleMatch);
        }
        else if (UnitySingleton<DataManager>.Instance.matchType == GameMatchType.MatchType_Duplication)
        {
            if (DataManager.Instance.matchState == MatchState.MatchState_Matching)
            {
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRoomMatch);
            }
            else if (DataManager.Instance.matchState == MatchState.MatchState_Success)
            {
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIMatchTeam);
            }
        }
        else if (UnitySingleton<DataManager>.Instance.matchType == GameMatchType.MatchType_ArenaPVP)
        {
            if (UnitySingleton<DataManager>.Instance.matchState == MatchState.MatchState_Matching)
            {
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIArenaPVPMatch);
            }
            else if (UnitySingleton<DataManager>.Instance.matchState == MatchState.MatchState_Success)
            {
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIArenaPVPMatchInfo);
            }
        }
        // After any matching window is opened, the entry button is hidden and the grid is closed
        // up.
        btnMathing.SetActive(false);
        SortBtn();
    }

    void RBtnListMove(bool bshow)
    {
        if (bshow)
        {
            bShowRBtnlist = true;

            // The hidden position sits 40 units lower than the shown one, and both are offset by
            // the same multiple of 90 that SortRBtn applies. Keep the two formulas in step with
            // that method.
            this.role_tp.from = new Vector3(0, -40 - (rBtnList.Count / MaxNum) * 90, 0);
            this.role_tp.to = new Vector3(0, (rBtnList.Count / MaxNum) * 90, 0);
            // ResetToBeginning must come after from/to are assigned so the tween starts from the
            // new origin instead of the previous one.
            this.role_tp.ResetToBeginning();
            role_tp.duration = 0.3f;

            this.role_tp.enabled = true;
        }
        else
        {
            this.role_tp.from = new Vector3(0, (rBtnList.Count / MaxNum) * 90, 0);
            this.role_tp.to = new Vector3(0, -40 - (rBtnList.Count / MaxNum) * 90, 0);
            this.role_tp.ResetToBeginning();
            role_tp.duration = 0.3f;

            this.role_tp.enabled = true;
            // The flag is cleared after the tween is started. RBtnListMoveEnd reads it when the
            // tween ends, so it restores the chat area and the bottom-right panel only on the hide
            // path.
            bShowRBtnlist = false;

            UnitySingleton<UIManager>.Instance.UpdateRoleBtnRotate();
        }
    }

    public void RBtnListMoveEnd()
    {
        this.uiChat.SetActive(!bShowRBtnlist);
        UnitySingleton<UIManager>.Instance.ShowBottomRight(!bShowRBtnlist);
    }

    public void ShowRoleBtn(bool bshow)
    {
        bShowRBtnlist = bshow;
        this.roleList.SetActive(bshow);
        this.uiChat.SetActive(!bshow);
    }

    public void UpdateRage(int num)
    {
    }

    public void UpdatePKBuff()
    {
        btnPK.GetComponent<UIPKBuff>().ShowPKBuff();
        SortBtn();
    }

    public void ShowSpeaker(bool bshow)
    {
        if (bshow)
        {
            uiSpeaker.ShowSpeaker();
        }
        else
        {
            this.uiSpeaker.gameObject.SetActive(false);
        }
        SortBtn();
    }

    public void UpdateExpEffect()
    {
        if (this.ps != null)
        {
            this.ps.Play();
        }
    }

    public void UpdateExp()
    {
        float num = 0f;
        // Returns before touching the slider when the main player does not exist yet.
        if (PlayerManager.Instance.MainPlayer == null)
        {
            return;
        }
        ulong nextLvNeedExp = PlayerManager.Instance.MainPlayer.GetNextLvNeedExp();
        ulong curExp = PlayerManager.Instance.MainPlayer.GetCurExp();
        // Guards against division by zero when no next-level requirement is reported. The bar then
        // shows empty.
        if (nextLvNeedExp == 0UL)
        {
            num = 0f;
            this.exp.value = num;
            return;
        }
        // Multiplying by 1f first forces float division. Plain ulong division would truncate every
        // fraction below a full level to 0.
        num = 1f * curExp / nextLvNeedExp;
        if (num > 1f)
        {
            num = 1f;
        }
        // Values under 1% are drawn as an empty bar.
        if (num < 0.01f)
        {
            num = 0f;
        }
        this.exp.value = num;
    }

    private List<GameObject> BtnList = new List<GameObject>();
    public void SetBtnPos(GameObject obj, bool bshow, int pos)
    {
        obj.gameObject.SetActive(bshow);
        for (int i = 0; i < BtnList.Count; i++)
        {
            if (BtnList[i].name.Equals(obj.name))
            {
                return;
            }
        }

        if (pos > BtnList.Count)
        {
            BtnList.Add(obj);
        }
        else
        {
            BtnList.Insert(pos, obj);
        }
    }


    private int rowMax = 5;
    public void SortBtn()
    {
        int num = 0;
        for (int i = 0; i < BtnList.Count; i++)
        {
            if (BtnList[i].activeSelf)
            {
                BtnList[i].transform.localPosition = GetBtnPosition(num);
                num++;
            }
        }

        for (int i = 0; i < BtnList.Count; i++)
        {
            if (!BtnList[i].activeSelf)
            {
                BtnList[i].transform.localPosition = GetBtnPosition(num);
                num++;
            }
        }
    }

    private Vector3 GetBtnPosition(int pos)
    {
        // Columns wrap after rowMax (5) buttons. Position 7 gives column 2, row 1, so x = -200 +
        // 200 = 0 and y = 80, plus 60 while the speaker strip is visible.
        int row = pos % rowMax;
        int vec = pos / rowMax;
        float vecx = -200 + row * 100;
        // Reads the speaker's current activeSelf, so SortBtn must run again after the speaker is
        // shown or hidden. ShowSpeaker does this.
        float vecy = (this.uiSpeaker.gameObject.activeSelf ? 60 : 0) + (80 * vec);
        return new Vector3(vecx, vecy, 0);
    }
    private int curMapOccActID = 0;

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "BtnTeam":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITeamTip);
                break;
            case "btnChat":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIChat);
                break;
            case "BtnTradeWar":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITradeWarInfo);
                break;
            case "BtnBless":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBless);
                break;
            case "Btn_Forging":
                UnitySingleton<UIManager>.Instance.ShowEquipmentUI(EquipUIType.Upgrade);
                break;
            case "Btn_Pet":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIGenie);
                break;
            case "Btn_Social":
                UISocialMail.Open(0, 1);
                break;
            case "Btn_Achieve":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAchievement);
                break;
            case "Btn_System":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISystemSetting);
                break;
            case "Btn_Trade":
                // In a cross-server battlefield, a system tip is shown instead of the window.
                if (SceneManager.NowInCrossBattlefield)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(170039));
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITrade);
                }
                break;
            case "Btn_Package":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRolePackage);
                break;
            case "Btn_Totem":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITotem);
                break;
            case "BtnHelp":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBloodyBattleHelp);
                break;
            case "BtnCarriage":
                QuestManager.FindCarriageMsg();
                break;
            case "Btn_HeadShow":
                // Registers the open callback before Open, so it is already in place when the
                // window opens.
                UnitySingleton<UIManager>.Instance.AddOpenEvent((int)UI_ID_NAME.UIRoleMain, new OnUIOpenEventHandler(OnUIOpen));
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRoleMain);
                break;
            case "Btn_WingSystem":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIWIngSystem);
                break;
            case "BtnTradeOccupied":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITradeOccupiedTip);
                break;
            case "BtnOffline":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIOfflineExp);
                break;
            case "Btn_Skill":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISkill);
                break;
            case "BtnChat":
                if (SceneManager.NowInCrossBattlefield)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(170039));
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISocialAsk);
                }
                break;
            case "Btn_HeCheng":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIHeCheng);
                break;
            case "BtnPrivateChat":
                // Clears the alert dot before opening the mail window with the stored sender
                // details.
                NewChatRedTip = false;
                UpdateRedTip();
                btnPrivateChat.SetActive(false);
                // Uses whatever sender UpDatePrivateBtn last stored. If it was never called, the
                // values are the empty-string and zero defaults.
                UISocialMail.Open(0,0,new UIChatRoleInfo(PrivateSendName,PrivateSendID, level, junxianid));
                break;
        }
    }

    void OnUIOpen(int uID)
    {
        switch ((UI_ID_NAME)uID)
        {
            case UI_ID_NAME.UIRoleMain:
               
                break;
        }
    }

    private bool ShowJYDD = false;
    public void SendOutBuilding()
    {
        var buiding = new MSGC2S_DISMOUNTBUILDING();
        // The seat is sent only when MainBuilding exists. Otherwise the message carries its
        // default seatID.
        buiding.buildingID = UnitySingleton<BuildingManager>.Instance.MainBuildingID;
        if (UnitySingleton<BuildingManager>.Instance.MainBuilding != null)
        {
            buiding.seatID = (int)UnitySingleton<BuildingManager>.Instance.MainBuilding.MainSeatPos;
        }
        NetManager.Instance.GetGameNet().Send(MySerializer.Serialize(buiding));
    }
    public void ShowServerTypeUI()
    {
        // Resets the bottom bar to its default layout for the current scene, then applies
        // overrides per scene type below.
        bRefreshRoleBtn = false;
        this.uiChat.SetActive(true);
        UnitySingleton<UIManager>.Instance.ShowBottomRight(true);
        this.roleList.SetActive(false);
        bShowRBtnlist = false;
        this.btnList.SetActive(true);
        _ShowJYDD(false);
        // Each visibility change calls SortBtn itself, so the grid is packed before the
        // scene-specific switch.
        ShowButtomSkill();
        this.btnHelp.SetActive(false);
        btnTradeWarInfo.SetActive(false);
        btnCarriage.SetActive(false);
        this.uiSpeaker.gameObject.SetActive(UIManager.bShowSpeaker);
        UpdateTeamApplyBtn();
        UpdateShowofflineBtn();
        UpdateShowRideBtn();
        objOutBuilding.SetActive(PlayerManager.Instance.MainPlayer.RState == RoleState.STATE_RIDEBUILDING);
        SetTradeOccpuiedAct();
        switch (SceneManager.CurServerSceneType)
        {
            case ServerSceneType.REGIONAI_TYPE_NORMALCOPY:
                if (SceneManager.CurMapID == UnitySingleton<DataManager>.Instance.miscConfig.bloodyBattleInfo.MapID)
                {
                    this.btnHelp.SetActive(true);
                    // Opens the help window automatically unless the hotkey value is 1.
                    if (PlayerManager.Instance.MainPlayer.HotKey[BATTLEGROUND_KEY.BATTLEGROUND_KEY_GUID_COPY] != 1)
                    {
                        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBloodyBattleHelp);
                    }
                }
                break;
            case ServerSceneType.REGIONAI_TYPE_NEWARENA:
                this.btnList.SetActive(false);
                this.btnUseRide.SetActive(false);
                _ShowJYDD(false);
                break;
            case ServerSceneType.REGIONAI_TYPE_CRYSTALMARK:
            case ServerSceneType.REGIONAI_TYPE_TANKBATTLE:
                this.btnList.SetActive(false);
                _ShowJYDD(false);
                break;
            case ServerSceneType.REGIONAI_TYPE_THOUSANDTOWERS:
            case ServerSceneType.REGIONAI_TYPE_LEADERWAR:
            case ServerSceneType.REGIONAI_TYPE_FAMILY:
                break;
            case ServerSceneType.REGIONAI_TYPE_UNCHARTED:
                SortBtn();
                break;
            case ServerSceneType.ROOM_USAGE_TRADEWAR:
                btnTradeWarInfo.SetActive(true);
                break;
            case ServerSceneType.EMPTY:
                if (SceneManager.CurMapID == 801u)
                {
                    ActiveInfo info = ActiveManager.Instance.GetActiveByID(DataManager.Instance.miscConfig.magicInfo.ActiveID);
                    if (info != null && info.ActiveState == 4)
                    {
                    }
                }
                break;
        }
        // Runs last so the popup row reflects the unlocks in the new scene.
        SetAllBtnPos();
    }

    public void UpdateBuildingButton()
    {
        objOutBuilding.SetActive(PlayerManager.Instance.MainPlayer.RState == RoleState.STATE_RIDEBUILDING);
        UpdateShowRideBtn();
    }
    public void UpdateShowRideBtn()
    {
        // Shown only when the ride system is open and the player is not currently riding a
        // building.
        btnUseRide.SetActive(PlayerManager.Instance.MainPlayer.GetRideSystemIsOpen() && PlayerManager.Instance.MainPlayer.RState == RoleState.STATE_RIDEBUILDING == false);
    }
    public void UpdateShowofflineBtn()
    {
        this.btnOffline.SetActive(UIOfflineExp.MsgForOfflineExp != 0);
        SortBtn();
    }
    public void UpdateTeamApplyBtn()
    {
        // Shows the team button while any invite is pending.
        btnTeamAp.SetActive((UnitySingleton<TeamManager>.Instance.teamInvite.Count > 0));
        SortBtn();
    }
    public void SetMathingShow()
    {
        btnMathing.SetActive(false);
        SortBtn();
    }
    public void ShowButtomSkill()
    {
        ShowCarriage();
    }
    public void UpdateCarriage(bool bshow)
    {
        btnCarriage.SetActive(bshow);
        SortBtn();
    }

    private void SetTradeOccpuiedAct()
    {
        curMapOccActID = DataManager.Instance.GetTradeOccupiedActiveIDInfoByID((int)SceneManager.CurMapID);
        UpdateTradeOccupied();
    }
    public void UpdateTradeOccupied()
    {
        // An id of 0 means this map has no trade-occupation activity, so the button stays hidden
        // without querying an activity state.
        if (curMapOccActID == 0)
        {
            btnTradeOccupied.SetActive(false);
            SortBtn();
            return;
        }
        int state = ActiveManager.Instance.GetActiveState(curMapOccActID);
        // Shown only while the activity is in state 4.
        btnTradeOccupied.SetActive(state == 4);
        SortBtn();
    }


    public void ShowCarriage()
    {
    }
    void _ShowJYDD(bool bShow)
    {
        ShowJYDD = bShow;
    }

    public void SetExpDD(MSGS2C_COPYROOM_SKILLSCRIPTLIST msg)
    {
        _ShowJYDD(true);
        this.btnList.SetActive(false);
    }
    public void UpdateExpDD(MSGS2C_COPYROOM_UPDATESKILLSCRIPT msg)
    {
    }
    public void SendRideMsg()
    {
        UnitySingleton<NetManager>.Instance.SendRideStateChange();
    }

    /// <summary>
    /// Static flags set from elsewhere are consumed here once per frame, so the UI changes happen
    /// on this window's own update.
    /// </summary>
    private void Update()
    {
        if (bRefreshRoleBtn)
        {
            // Cleared before any work, so one request toggles the popup row exactly once.
            bRefreshRoleBtn = false;
            UnitySingleton<UIManager>.Instance.UpdateTopRightBtnList(bShowRBtnlist);
            // When opening, the list is activated and the chat area is hidden before the tween
            // starts, so the row is visible while it slides in.
            if (!bShowRBtnlist)
            {
                roleList.SetActive(true);
                this.uiChat.SetActive(false);
                UnitySingleton<UIManager>.Instance.ShowBottomRight(false);
            }
            // Toggles: passes the inverse of the current state, then RBtnListMove records the new
            // state.
            RBtnListMove(!bShowRBtnlist);
        }

        UpdateSocial();
    }

    static string PrivateSendName = string.Empty;
    static uint PrivateSendID = 0;

    static UInt32 level = 0;
    static UInt32 junxianid = 0;

    void UpdateSocial()
    {
        if (UpdateSocialBtn)
        {
            // The flag is consumed even if the button is missing, so a request made before Init is
            // dropped rather than retried.
            UpdateSocialBtn = false;
            if (btnSocial == null)
            {
                return;
            }
            if (DataManager.Instance.friendcensorList.Count > 0)
            {
                // Re-sorts only on a change of visibility. The count label is still refreshed
                // every time.
                if (!pirvateChatIsShow)
                {
                    btnSocial.SetActive(true);
                    SortBtn();
                }
                pirvateChatIsShow = true;
                labChatCount.text = DataManager.Instance.friendcensorList.Count.ToString();
            }
            else
            {
                if (pirvateChatIsShow)
                {
                    btnSocial.SetActive(false);
                    SortBtn();
                }
                pirvateChatIsShow = false;
            }
        }
     
        // This block is not reached when btnSocial is null, because of the early return above.
        if(UpdatePrivateChatBtn )
        {
            UpdatePrivateChatBtn = false;
            if (btnPrivateChat == null)
            {
                return;
            }
            // Only shows the button. The sender data was stored by UpDatePrivateBtn, and clicking
            // the button hides it again.
            btnPrivateChat.SetActive(true);
        }
    }

    static bool UpdatePrivateChatBtn = false;
    /// <summary>
    /// Stores the sender details in statics and flags the button, so this can be called without a
    /// window instance. The newest call overwrites the previous sender.
    /// </summary>
    public static void UpDatePrivateBtn(string sName,UInt32 sID, UInt32 lv,UInt32 jx_id)
    {
        PrivateSendName = sName;
        PrivateSendID = sID;
         level = lv;
        junxianid  = jx_id;
        UpdatePrivateChatBtn = true;
    }

    static bool pirvateChatIsShow = false;
}
