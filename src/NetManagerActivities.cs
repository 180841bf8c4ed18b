using Google.ProtocolBuffers;

/// <summary>
/// The handlers of the activities' and the trade's (guild's) answers: each sets the state its
/// window reads and the flag that has the window show it again.
/// </summary>
public partial class NetManager
{
    #region 世界Boss
    /// <summary>
    /// The world bosses' status: each boss's record is kept (ActiveManager.SetBossInfo) and the
    /// boss window shows them again.
    /// </summary>
    private void OnBossStatus(CmdInfo cmd)
    {
        MSGS2C_BOSS_STATUS msg = MySerializer.Deserialize<MSGS2C_BOSS_STATUS>(cmd.body);
        for (int i = 0; i < msg.data.Length; i++)
            UnitySingleton<ActiveManager>.Instance.SetBossInfo(msg.data[i]);
        UIWorldBoss.refreshAll = true;
    }

    /// <summary>
    /// Whether the player follows a boss (ActiveManager.UpdateBossGZ): the boss window shows that
    /// boss again.
    /// </summary>
    private void OnBossInterest(CmdInfo cmd)
    {
        MSGS2C_SETINTREST msg = MySerializer.Deserialize<MSGS2C_SETINTREST>(cmd.body);
        UnitySingleton<ActiveManager>.Instance.UpdateBossGZ(msg.ucIndex, msg.bIsinterest);
        UIWorldBoss.NeedRefreshID = msg.ucIndex;
    }
    #endregion

    #region 充值活动
    /// <summary>
    /// A cumulative recharge event, daily or total (UIRecActives.UIDayCumu / UITotalCumu): the
    /// events window shows its tab and tiers, and the main screen its button and red dots.
    /// </summary>
    private void OnCumuRecharge(CmdInfo cmd)
    {
        MSGS2C_PRE_CUMURECHARGE msg = MySerializer.Deserialize<MSGS2C_PRE_CUMURECHARGE>(cmd.body);
        if (msg.nType == 1)
            UIRecActives.UIDayCumu = msg;
        else
            UIRecActives.UITotalCumu = msg;
        UIRecActives.refreshType = (int)(msg.nType == 1 ? UIRecAcitve_Type.DayCumulative : UIRecAcitve_Type.CumulativeRecharge);
        UIRecActives.CheckAllRed();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
        UITopRight_Btn.refreshRecActiveShow = true;
    }

    /// <summary>
    /// A cumulative spending event, daily or total (UIRecActives.UIDayCost / UITotalCost); see
    /// OnCumuRecharge.
    /// </summary>
    private void OnCumuCost(CmdInfo cmd)
    {
        MSGS2C_PRE_CUMUCOST msg = MySerializer.Deserialize<MSGS2C_PRE_CUMUCOST>(cmd.body);
        if (msg.nType == 1)
            UIRecActives.UIDayCost = msg;
        else
            UIRecActives.UITotalCost = msg;
        UIRecActives.refreshType = (int)(msg.nType == 1 ? UIRecAcitve_Type.DayCost : UIRecAcitve_Type.TotalCost);
        UIRecActives.CheckAllRed();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
        UITopRight_Btn.refreshRecActiveShow = true;
    }

    /// <summary>
    /// A tier's reward was taken: the tier panel marks it (UIRecActives.SetRewardIsGet).
    /// </summary>
    private void OnCumuRewardGet(CmdInfo cmd)
    {
        MSGS2C_PRE_GETCUMUREWARD msg = MySerializer.Deserialize<MSGS2C_PRE_GETCUMUREWARD>(cmd.body);
        UIRecActives.SetRewardIsGet(msg.nType, msg.nID);
    }

    /// <summary>
    /// The first recharge's state (UIFirstRecharge.State): the main screen shows its recharge
    /// button (UITopRight_Btn.SetChargeBtnState) and red dots again.
    /// </summary>
    private void OnFirstRechargeState(CmdInfo cmd)
    {
        UIFirstRecharge.State = MySerializer.Deserialize<MSGS2C_MC_FSTCHARGE_QUERY>(cmd.body).nState;
        UITopRight_Btn topRight = UnitySingleton<UIManager>.Instance.TopRightBtn();
        if (topRight != null)
            topRight.SetChargeBtnState();
        UITopRight_Btn.up_red_tip = true;
    }
    #endregion

    /// <summary>
    /// An activity of the retrieve list to buy back: the buy-back window opens on it
    /// (UISendBackSlider.ShowBackInfo).
    /// </summary>
    private void OnRetrieveInfo(CmdInfo cmd)
    {
        MSGS2C_RETRIEVE_INFO msg = MySerializer.Deserialize<MSGS2C_RETRIEVE_INFO>(cmd.body);
        UISendBackSlider.ShowBackInfo(msg.szName, msg.btype, msg.nNum, msg.vNum, msg.nGemPrice, msg.nGoldPrice, msg.nVipPrice, msg.nBackDateID);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISendBackSlider);
    }

    #region 悬赏
    /// <summary>
    /// The bounty quest's detail: the bounty window opens with it (UIXuanShang.Open).
    /// </summary>
    private void OnRewardQuestDetail(CmdInfo cmd)
    {
        UIXuanShang.Open(MySerializer.Deserialize<MSGS2C_QUERYREWARDQUESTDETAIL>(cmd.body));
    }

    /// <summary>
    /// The bounty quest's stars after a refresh (UIXuanShang.SetData).
    /// </summary>
    private void OnRewardQuestStar(CmdInfo cmd)
    {
        UIXuanShang.SetData(MySerializer.Deserialize<MSGS2C_REFRESHSTARREWARDQUEST>(cmd.body));
    }

    /// <summary>
    /// The bounty quest finished with gems: the chest shows its reward gold (GoldNum), and the
    /// window shows it finished and asks for the next bounty (UIXuanShang.Finished).
    /// </summary>
    private void OnRewardQuestShellOut(CmdInfo cmd)
    {
        UIXuanShang.GoldNum = MySerializer.Deserialize<MSGS2C_QSHELLOUTREWARDQUEST>(cmd.body).nRewardGold;
        UIXuanShang.bePlayEffect = true;
        UIXuanShang.Finished();
    }

    /// <summary>
    /// The bounty quest handed in: the chest shows its reward gold (GoldNum), the day's count rises
    /// (at the last, the window shows its end page), and the window asks for the next bounty
    /// (UIXuanShang.NewData).
    /// </summary>
    private void OnRewardQuestAchieve(CmdInfo cmd)
    {
        UIXuanShang.GoldNum = MySerializer.Deserialize<MSGS2C_ACHIEVEREWARDQUEST>(cmd.body).nRewardGold;
        UIXuanShang.bePlayEffect = true;
        if (MainPlayer != null)
            MainPlayer.scriptData[UIXuanShang.DAY_Key_Finish] = UIXuanShang.GetFinishCount() + 1;
        UIXuanShang.SetDataUpdate();
        UIXuanShang.NewData();
    }
    #endregion

    #region 商会
    /// <summary>
    /// A red packet of the trade waits: the effect layer shows its grab button.
    /// </summary>
    private void OnRedPacket(CmdInfo cmd)
    {
        UnitySingleton<UIManager>.Instance.ShowHongBaoBtn(true);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIEffect);
    }

    /// <summary>
    /// A trade skill's new level: the skill panel shows it again (UITradeSkill.refreshID), and the
    /// skills' red dot is checked again.
    /// </summary>
    private void OnTradeSkillUp(CmdInfo cmd)
    {
        MSGS2C_FAMILY_UPGRADESKILL msg = MySerializer.Deserialize<MSGS2C_FAMILY_UPGRADESKILL>(cmd.body);
        UnitySingleton<TradeManager>.Instance.tradeSkillLevels[msg.skillid] = msg.level;
        UITradeSkill.refreshID = msg.skillid;
        UIMyTrade.bRefreshTradeState = true;
    }

    /// <summary>
    /// A trade activity stage's state after its reward was claimed: the target panel shows it
    /// again (UITradeTarget.bRefreshData).
    /// </summary>
    private void OnTradeVitalityReward(CmdInfo cmd)
    {
        MSGS2C_FAMILY_VITALITYREWARD msg = MySerializer.Deserialize<MSGS2C_FAMILY_VITALITYREWARD>(cmd.body);
        UnitySingleton<TradeManager>.Instance.vitalityStageStates[msg.nScriptIdx] = msg.state;
        UITradeTarget.CheckHaveDayVitalityReward();
        UITradeTarget.bRefreshData = true;
    }

    /// <summary>
    /// The trade war's officers after an appointment: the war tab shows them again
    /// (UIMyTradeWar.bRefresh).
    /// </summary>
    private void OnTradeWarAppoint(CmdInfo cmd)
    {
        MSGS2C_NEWFVF_APPOINT msg = MySerializer.Deserialize<MSGS2C_NEWFVF_APPOINT>(cmd.body);
        UnitySingleton<TradeManager>.Instance.warOfficials = new System.Collections.Generic.List<TradeWarOffcialInfo>(msg.data);
        UIMyTradeWar.bRefresh = true;
    }
    #endregion

    #region 好友邀请
    /// <summary>
    /// The inviter's code the player is bound to: the invitation page shows it again.
    /// </summary>
    private void OnInviteBind(CmdInfo cmd)
    {
        UnitySingleton<DataManager>.Instance.bindInviteCode = MySerializer.Deserialize<MSGS2C_NRELATION_INVITEBIND>(cmd.body).nInviteCode;
        UIInvitation.bRefresh = true;
    }

    /// <summary>
    /// An invitation target's reward was taken: the rewards window marks it.
    /// </summary>
    private void OnInviteReward(CmdInfo cmd)
    {
        MSGS2C_NRELATION_INVITEREWARD msg = MySerializer.Deserialize<MSGS2C_NRELATION_INVITEREWARD>(cmd.body);
        UnitySingleton<DataManager>.Instance.invitationRewards[msg.nInviteType << 16 | msg.nInviteIdx] = 1;
        UIInvitationReward.bRefresh = true;
        UIInvitation.bRefresh = true;
    }

    /// <summary>
    /// The reward for being invited was taken: the player's script value of it (the invitation
    /// table's ScriptName) is set, and the invitation page shows it again.
    /// </summary>
    private void OnBeInviteReward(CmdInfo cmd)
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player != null)
            player.scriptData[UnitySingleton<DataManager>.Instance.invitationConfig.ScriptName] = 1;
        UIInvitation.bRefresh = true;
    }
    #endregion
}
