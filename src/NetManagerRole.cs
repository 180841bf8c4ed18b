using Google.ProtocolBuffers;

/// <summary>
/// The answers to the character windows' requests (titles, wardrobe, medals, mount, wings,
/// awakening, social settings): each sets the main player's state as the server now holds it,
/// and the refresh flag the window reads.
/// </summary>
public partial class NetManager
{
    void RegisterRoleAnswers()
    {
        Register(MSGS2C_TITLE_SETDEFAULT.CMD, OnTitleSetDefault);
        Register(MSGS2C_NFASHION_BUY.CMD, OnFashionBuy);
        Register(MSGS2C_NFASHION_COMPOSE.CMD, OnFashionCompose);
        Register(MSGS2C_MEDAL_LEVELUP.CMD, OnMedalLevelUp);
        Register(MSGS2C_RIDES_LEVELUP.CMD, OnRideLevelUp);
        Register(MSGS2C_RIDES_AUTOMATIC_LEVELUP.CMD, OnRideGemLevelUp);
        Register(MSGS2C_RIDES_CHANGE_MODEL.CMD, OnRideChangeModel);
        Register(MSGS2C_WING_EVOLUTION.CMD, OnWingEvolution);
        Register(MSGS2C_MISC_OCCSTAGE_STEP.CMD, OnOccStageStep);
        Register(MSGS2C_NRELATION_FRIEND_APPLYALLOWED.CMD, OnFriendApplyAllowed);
    }

    static Player MainPlayer
    {
        get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; }
    }

    private void OnTitleSetDefault(CmdInfo cmd)
    {
        MSGS2C_TITLE_SETDEFAULT msg = MySerializer.Deserialize<MSGS2C_TITLE_SETDEFAULT>(cmd.body);
        if (MainPlayer == null)
            return;
        MainPlayer.TitleID = (uint)msg.nTitleID;
        UITitleSystem.bRefresh = true;
    }

    private void OnFashionBuy(CmdInfo cmd)
    {
        MSGS2C_NFASHION_BUY msg = MySerializer.Deserialize<MSGS2C_NFASHION_BUY>(cmd.body);
        SetMyFashion(msg.index, msg.endtime);
    }

    private void OnFashionCompose(CmdInfo cmd)
    {
        MSGS2C_NFASHION_COMPOSE msg = MySerializer.Deserialize<MSGS2C_NFASHION_COMPOSE>(cmd.body);
        SetMyFashion(msg.index, msg.endtime);
    }

    /// <summary>
    /// The player owns the fashion of that index until endTime (server seconds, -1 for never).
    /// </summary>
    static void SetMyFashion(uint index, int endTime)
    {
        if (MainPlayer == null)
            return;
        MyFashionInfo info = MainPlayer.GetMyFashionInfo(index);
        if (info == null)
        {
            info = new MyFashionInfo();
            info.Index = index;
            MainPlayer.myFashions.Add(info);
        }
        info.endTime = endTime;
        UIRoleFashion.RefreshUI = true;
    }

    /// <summary>
    /// A medal's level and experience; the stone flies to the bar, and a new level plays the
    /// activation (from level 0) or the level-up effect.
    /// </summary>
    private void OnMedalLevelUp(CmdInfo cmd)
    {
        MSGS2C_MEDAL_LEVELUP msg = MySerializer.Deserialize<MSGS2C_MEDAL_LEVELUP>(cmd.body);
        if (MainPlayer == null)
            return;
        int oldLv = MainPlayer.GetActivateMedalLv(msg.nMedalID);
        MainPlayer.activateMedalLv[msg.nMedalID] = msg.nLevel;
        MainPlayer.activateMedalExp[msg.nMedalID] = msg.nExp;
        UIMedal.bFlyEffect = true;
        if (msg.nLevel > oldLv)
        {
            if (oldLv == 0)
                UIMedal.bJiHuoEffect = true;
            else
                UIMedal.bShenJiEffect = true;
        }
        UIMedal.bRefreshUI = true;
        UIMedal.CheckHaveReward();
        UIRoleMainCtrl.bRefreshRedTip = true;
    }

    private void OnRideLevelUp(CmdInfo cmd)
    {
        MSGS2C_RIDES_LEVELUP msg = MySerializer.Deserialize<MSGS2C_RIDES_LEVELUP>(cmd.body);
        SetMyRide(msg.nLevel, msg.nExp);
    }

    private void OnRideGemLevelUp(CmdInfo cmd)
    {
        MSGS2C_RIDES_AUTOMATIC_LEVELUP msg = MySerializer.Deserialize<MSGS2C_RIDES_AUTOMATIC_LEVELUP>(cmd.body);
        SetMyRide(msg.nLevel, msg.nExp);
    }

    /// <summary>
    /// The mount's level and experience; a new level plays the level-up effect. The refresh
    /// releases the mount window's next automatic step.
    /// </summary>
    static void SetMyRide(uint level, uint exp)
    {
        if (MainPlayer == null)
            return;
        if (level > MainPlayer.myRideLevel)
            UIRideSystem.showEffect = true;
        MainPlayer.myRideLevel = level;
        MainPlayer.myRideExp = exp;
        UIRideSystem.refreshData = true;
        UIRideSystem.CheckRed();
        UIRoleMainCtrl.bRefreshRedTip = true;
    }

    private void OnRideChangeModel(CmdInfo cmd)
    {
        MSGS2C_RIDES_CHANGE_MODEL msg = MySerializer.Deserialize<MSGS2C_RIDES_CHANGE_MODEL>(cmd.body);
        if (MainPlayer == null)
            return;
        MainPlayer.myRideUseRank = (uint)msg.nModelID;
        UIRideFashion.refreshID = (uint)msg.nModelID;
        UIRideSystem.refreshData = true;
    }

    /// <summary>
    /// A refine that took gives the worn wing its new HP and raise rate; the refine tab shows
    /// them.
    /// </summary>
    private void OnWingEvolution(CmdInfo cmd)
    {
        MSGS2C_WING_EVOLUTION msg = MySerializer.Deserialize<MSGS2C_WING_EVOLUTION>(cmd.body);
        Goods wing = MainPlayer == null ? null : MainPlayer.GetEquipment(EQUIP_POS.EPOS_WINGS);
        if (wing != null && msg.nResult > 0)
        {
            wing.Addons[EGOODS_ADDON_PRO.EGAP_WING_HP] = new PropertyBase((int)EGOODS_ADDON_PRO.EGAP_WING_HP, msg.nHP);
            wing.Addons[EGOODS_ADDON_PRO.EGAP_WING_RAISERATE] = new PropertyBase((int)EGOODS_ADDON_PRO.EGAP_WING_RAISERATE, msg.nRaiseRate);
        }
        UIWingRefine.wingRefineResult = msg.nResult;
    }

    private void OnOccStageStep(CmdInfo cmd)
    {
        MSGS2C_MISC_OCCSTAGE_STEP msg = MySerializer.Deserialize<MSGS2C_MISC_OCCSTAGE_STEP>(cmd.body);
        if (MainPlayer == null)
            return;
        MainPlayer.scriptData["OccStageStep"] = msg.nStep;
        UIAwakeSystem.bRefresh = true;
        UITopRight_Btn.up_occ_step = true;
    }

    private void OnFriendApplyAllowed(CmdInfo cmd)
    {
        MSGS2C_NRELATION_FRIEND_APPLYALLOWED msg = MySerializer.Deserialize<MSGS2C_NRELATION_FRIEND_APPLYALLOWED>(cmd.body);
        UnitySingleton<DataManager>.Instance.FriendNeedCensor = msg.bNeedCensor == 1;
        UISocialSetting.RefreshFriendCencer = true;
    }
}
