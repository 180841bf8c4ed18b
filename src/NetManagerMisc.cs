using Google.ProtocolBuffers;
using System;
using Debug = UnityEngine.Debug;
using UnityEngine;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    #region 五异Vitality
    private void OnRoomReEnter(CmdInfo cmd)
    {
        MSGS2C_COPYROOM_REENTER reEnter = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_COPYROOM_REENTER>(cmd.body);
        // A positive remaining count shows a cancellable tip with the count filled in. Zero or
        // less shows only an OK notice.
        if (reEnter.remaincount > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, string.Format(UnitySingleton<DataManager>.Instance.GetString(190058), reEnter.remaincount), MessageDisposType.ReEnteringRoom, null);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, UnitySingleton<DataManager>.Instance.GetString(190059));
        }
    }
    /// <summary>
    /// 活动剩余时间推送
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRoomLifeTime(CmdInfo cmd)
    {
        MSGS2C_COPYROOM_INFO LiftTimeMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_COPYROOM_INFO>(cmd.body);
        // Room index and first-entry flag are stored before the countdown is shown.
        UnitySingleton<DataManager>.Instance.PlayerRoomIndex = LiftTimeMsg.roomindex;
        UnitySingleton<DataManager>.Instance.PlayerRoomIsFirst = LiftTimeMsg.isfirst;
        // Remaining time is the server end time minus the current server time in seconds, cut to
        // int. For example, an end time of 1000 with the server at 940 gives 60 seconds. An end
        // time already passed gives a negative value.
        Global.LifeTime = (int)(LiftTimeMsg.endtime - Global.ServerTimeForSecond);
        UnitySingleton<UIManager>.Instance.ShowCountDown();
        ShowRoomInfo(LiftTimeMsg);
    }
    /// <summary>
    /// 符印置换消息
    /// </summary>
    /// <param name="cmd"></param>
    private void OnReSealExchangeMsg(CmdInfo cmd)
    {
        MSGS2C_SEALEXCHANGE sealMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_SEALEXCHANGE>(cmd.body);
        // Each sub-handler gets the whole cmd and deserializes the same body again as its own
        // message type, so the outer message only selects the branch.
        MSGS2C_SEALEXCHANGE_TYPE msgType = (MSGS2C_SEALEXCHANGE_TYPE)sealMsg.msgtype;
        switch (msgType)
        {
            case MSGS2C_SEALEXCHANGE_TYPE.MSGS2C_SEALEXCHANGE_RESULT:
                OnRedSealExchange(cmd);
                break;
            default:
                break;
        }
    }
    /// <summary>
    ///  符印置换结果
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRedSealExchange(CmdInfo cmd)
    {
        MSGS2C_SEALEXCHANGE_RESULT sealResult = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_SEALEXCHANGE_RESULT>(cmd.body);

        // Only an nResult of 1 triggers a refresh, and only while the seal exchange window exists.
        if (sealResult.nResult == 1)
        {
            if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UISealExchange))
            {
                UISealExchange.refresh = true;

            }
        }
    }
    /// <summary>
    /// 激活国家响应
    /// </summary>
    /// <param name="cmd"></param>
    private void OnActiveCountry(CmdInfo cmd)
    {
        MSGS2C_COUNTRY country = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_COUNTRY>(cmd.body);
        MSGS2C_COUNTRY_TYPE msgType = (MSGS2C_COUNTRY_TYPE)country.msgtype;
        switch (msgType)
        {
            case MSGS2C_COUNTRY_TYPE.MSGS2C_COUNTRY_GETVAR_RESULT:
                CountryInfo(cmd);
                break;
        }
    }
    /// <summary>
    /// 国家任务信息
    /// </summary>
    /// <param name="cmd"></param>
    private void CountryInfo(CmdInfo cmd)
    {
        MSGS2C_COUNTRY_GETVAR countryInfo = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_COUNTRY_GETVAR>(cmd.body);
        // The clientparam path runs first, and the variable-name switch runs after it. When both
        // set daytargetvalue, the name-based value is the one that remains.
        DisposCountryInfo(countryInfo);
        switch (countryInfo.szVarName)
        {
            case "GemToGoldTotalValue":
                UIAlchemy.daytargetvalue = countryInfo.nValue;
                break;
            default:
                break;
        }
    }
    private void DisposCountryInfo(MSGS2C_COUNTRY_GETVAR countryInfo)
    {
        int value = countryInfo.nValue;
        // Only a positive clientparam is read as a UI id. Zero or negative skips all UI-specific
        // handling.
        if (countryInfo.clientparam > 0)
        {
            UI_ID_NAME sysType = (UI_ID_NAME)countryInfo.clientparam;
            switch (sysType)
            {
                case UI_ID_NAME.UIDianJinShou:
                    UIAlchemy.daytargetvalue = value;
                    break;
                case UI_ID_NAME.UIAcitveYuGao:
                    // The variable name is recorded only when the value is exactly 1. Other values
                    // leave isDeathStr unchanged.
                    if (value == 1)
                    {
                        UIActiveYuGao.isDeathStr = countryInfo.szVarName;
                    }
                    break;
            }
        }
    }
    private void OnEventLog(CmdInfo cmd)
    {
        MSGS2C_EVENTLOG EventLog = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_EVENTLOG>(cmd.body);
        // msgtype is a byte, so the enum values are cast to byte for the comparison.
        switch (EventLog.msgtype)
        {
            case (byte)MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_LIST:
                OnEventLogList(cmd);
                break;
            case (byte)MSGS2C_EVENTLOG_TYPE.MSGS2C_EVENTLOG_ADD:
                OnAddEventLog(cmd);
                break;
        }
    }
    private void OnEventLogList(CmdInfo cmd)
    {
        MSGS2C_EVENTLOG_LIST arrList = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_EVENTLOG_LIST>(cmd.body);
        // The list is cleared before refilling, so this message replaces the log completely. An
        // empty data array leaves an empty log.
        UnitySingleton<DataManager>.Instance.EventLogList.Clear();
        for (int i = 0; i < arrList.data.Length; i++)
        {
            UnitySingleton<DataManager>.Instance.EventLogList.Add(arrList.data[i]);
        }
        UnitySingleton<DataManager>.Instance.EventLogList.Sort(ComperEventTime);
    }
    private int ComperEventTime(stEventLog a, stEventLog b)
    {
        if (a.nEventTime == b.nEventTime)
        {
            return 0;
        }
        // Equal times return 0. Otherwise the later time sorts first, so the list runs newest to
        // oldest. For example, events at 5 and 9 sort as 9, 5.
        return (a.nEventTime <= b.nEventTime) ? 1 : -1;
    }
    private void OnAddEventLog(CmdInfo cmd)
    {
        MSGS2C_EVENTLOG_ADD eventAdd = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_EVENTLOG_ADD>(cmd.body);
        // Inserting at the front keeps the newest-first order that the full list gets from
        // ComperEventTime, so no re-sort is needed per added entry.
        UnitySingleton<DataManager>.Instance.EventLogList.Insert(0,eventAdd.data);
    }
    /// <summary>
    /// 屏幕特效
    /// </summary>
    /// <param name="cmd"></param>
    private void OnPostEffect(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_WINDOWSEFFECT wef = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_WINDOWSEFFECT>(cmd.body);
        switch (wef.nType)
        {
            case (int)WINDOWS_EFFECT.SHAKE_SCREEN:
            case (int)WINDOWS_EFFECT.MIST_SCREEN:
            case (int)WINDOWS_EFFECT.BOUNCY:
                UnitySingleton<UIManager>.Instance.ShowEffect(wef.nTime / 1000.0f, wef.nType, wef.nPara1, wef.nPara2);
                break;
            case (int)WINDOWS_EFFECT.TIMELAPSE:
                // Float division keeps fractions here, so 2500 becomes 2.5. Both parameters are
                // divided the same way.
                App.SetTimeScale(wef.nTime / 1000.0f, wef.nPara1 / 1000.0f, wef.nPara2 / 1000.0f);
                break;
            default: break;
        }
    }
    private void OnPlayAEffect(CmdInfo cmd)
    {
        return;
    }
    private void OnVIPMessage(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_VIPMATCH vipMsg = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_VIPMATCH>(cmd.body);

        // An unrecognised msgtype is ignored.
        switch (vipMsg.msgtype)
        {
            case (byte)MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATE:
                OnVipExpUpdate(cmd);
                break;
            case (byte)MSGS2C_VIPMATCH_TYPE.MSGS2C_VIPMATCH_UPDATEDUETIME:
                 OnVipTimeUpdate(cmd);
                break;
        }
    }
   
    /// <summary>
    /// 玩家经验值改变
    /// </summary>
    /// <param name="cmd"></param>
    private void OnVipExpUpdate(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_UPDATEVIPVALUE pUpdateVip = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_UPDATEVIPVALUE>(cmd.body);

        // Updates for players not known locally are ignored. Only the main player also drives VIP
        // level, experience and window refresh.
        if (null != UnitySingleton<PlayerManager>.Instance.GetPlayer(pUpdateVip.nPlayerID))
        {
            if (pUpdateVip.nPlayerID == UnitySingleton<PlayerManager>.Instance.MainPlayerID)
            {
                // The stored value is set before MyVip and the UI read it, so the level and
                // experience shown come from the new value.
                UnitySingleton<PlayerManager>.Instance.MainPlayer.m_Vip = pUpdateVip.nValue;

                MyVip.SetData(pUpdateVip.nValue);

                UnitySingleton<UIManager>.Instance.SetVipLevel();
                UnitySingleton<UIManager>.Instance.UpDateVipExp();
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIVip))
                {
                    UIVipSystem.bRefreshUI = true;
                }
            }
            else
            {
                UnitySingleton<PlayerManager>.Instance.GetPlayer(pUpdateVip.nPlayerID).m_Vip = pUpdateVip.nValue;
            }
        }
    }
    /// <summary>
    /// 离截至日期的天数
    /// </summary>
    /// <param name="cmd"></param>
    private void OnVipTimeUpdate(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_VIP_UPDATEDUETIME pUpdateTime = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_VIP_UPDATEDUETIME>(cmd.body);

        // As with VIP value, unknown players are skipped, and only the main player refreshes the
        // interface.
        if (null != UnitySingleton<PlayerManager>.Instance.GetPlayer(pUpdateTime.nPlayerID))
        {
            if (pUpdateTime.nPlayerID == UnitySingleton<PlayerManager>.Instance.MainPlayerID)
            {
                UnitySingleton<PlayerManager>.Instance.MainPlayer.m_VipTime = pUpdateTime.nDueTime;
                 UnitySingleton<UIManager>.Instance.UpDateVipExp();
                 if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIVip))
                 {
                     UIVipSystem.bRefreshUI = true;
                 }
            }
            else
            {
                UnitySingleton<PlayerManager>.Instance.GetPlayer(pUpdateTime.nPlayerID).m_VipTime = pUpdateTime.nDueTime;
            }
        }
    }

    /// <summary>
    /// 活跃度值改变
    /// </summary>
    /// <param name="cmd"></param>
    private void OnVitalityReach(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REACH gvitalityReach
             = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REACH>(cmd.body);

        // Stored progress is updated before the name lookup and tip, so later checks see the new
        // state.
        UnitySingleton<DataManager>.Instance.UpdateVitality(gvitalityReach.nVitalityID
            , gvitalityReach.isRealReach, gvitalityReach.doNum);

        string vitalityName = UnitySingleton<DataManager>.Instance.GetDayVitalityName(gvitalityReach.nVitalityID);
        // The tip appears only when isRealReach is 1. Other values update data silently.
        if (gvitalityReach.isRealReach == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(UnitySingleton<DataManager>.Instance.GetString(100299), vitalityName));
        }
        UnitySingleton<DataManager>.Instance.CurGameVitality = gvitalityReach.nCurPoint;

        // The reward check runs whether or not the window is open, so red tips stay current. The
        // refresh flag is set only for an open window.
        UIGameActive.CheckHaveDayVitalityReward();
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIGameActive))
        {
            UIDayTargetActive.bRefresh = true;
        }
    }
    /// <summary>
    /// 每日进度达到
    /// </summary>
    /// <param name="cmd"></param>
    void OnVitalityStageReach(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_STAGE_REACH gstageVitality
              = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_STAGE_REACH>(cmd.body);
        // A reached stage is stored as 0. The claim handler below sets it to 1 once the reward is
        // taken.
        UnitySingleton<DataManager>.Instance.CurVitalityStage[gstageVitality.nStageID] = 0;

        UIGameActive.CheckHaveDayVitalityReward();
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIGameActive))
        {
            UIDayTargetActive.bRefresh = true;
        }
    }
    /// <summary>
    /// 活品度领取完成
    /// </summary>
    /// <param name="cmd"></param>
    void OnvialityGet(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REWARD gvitaliter
               = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REWARD>(cmd.body);
        // nType 0 is a per-item vitality claim and nType 1 is a stage claim. Other values change
        // no data but still rerun the reward check.
        if (gvitaliter.nType == 0)
        {
            UnitySingleton<DataManager>.Instance.UpdateVitality(gvitaliter.nVitalityID,
                2, -1);
        }
        else if (gvitaliter.nType == 1)
        {
            // Marking the stage as 1 before CheckHaveDayVitalityReward keeps it from still
            // counting as claimable.
            UnitySingleton<DataManager>.Instance.CurVitalityStage[gvitaliter.nVitalityID] = 1;
            UIGameActive.SetOfflineGet(gvitaliter.nVitalityID);
        }
        UIGameActive.CheckHaveDayVitalityReward();
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIGameActive))
        {
            UIDayTargetActive.bRefresh = true;
        }
    }
    /// <summary>
    /// 值改变
    /// </summary>
    /// <param name="cmd"></param>
    void OnvialityUpdate(CmdInfo cmd)
    {
        Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REFRESH mviRefresh
             = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_MISC_VITALITY_REFRESH>(cmd.body);
        UnitySingleton<DataManager>.Instance.UpdateVitalityDo(mviRefresh.nVitalityID, mviRefresh.nCurVal);
        UIGameActive.CheckHaveDayVitalityReward();
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIGameActive))
        {
            UIDayTargetActive.bRefresh = true;
        }
    }
    /// <summary>
    /// Resets all stored vitality, then reruns the same reward check and refresh as the other
    /// vitality handlers so that stale red tips clear.
    /// </summary>
    void ClearVitaLity()
    {
        UnitySingleton<DataManager>.Instance.ResetVitality();
      
        UIGameActive.CheckHaveDayVitalityReward();
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIGameActive))
        {
            UIDayTargetActive.bRefresh = true;
        }
    }
    #endregion

    private void OnMiSCMsg(CmdInfo cmd)
    {
        MSGS2C_MISC msg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC>(cmd.body);

        // Every branch receives the same cmd, and each handler deserializes cmd.body as its own
        // type. A new case must pass cmd unchanged.
        switch((MSGS2C_MISC_TYPE)msg.msgtype)
        {
            case MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_REACH:
                OnVitalityReach(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_QUEST_VITALITY_STAGE_REACH:
                OnVitalityStageReach(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_ACTIVTY_REWARD:
                OnvialityGet(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_REFRESH:
                OnvialityUpdate(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_VITALITY_CLEAR:
                ClearVitaLity();//清空活跃的活动
                break;
            //// 神之坟场通知
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_REWARD:
                GodsCemteryReward(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_BATTLE_BUFF:
                GodsCemteryBuff(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_BUYBUFF:
                OnDemonBuyBuff(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_CHALLENGE:
                break;

            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CONSIGNMENT_PROTECT_LIST_REFRESH:
                OnRefreshProtectGood(cmd);
                break;

            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ENTERWORLDWAR:
                OnWorldWarReport(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CONSIGNMENT_PROTECT_STATE:
                OnProtectStateChange(cmd);
                break;

            //时装命中特效更新
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_FASHION_CHANGE:
                OnFashionChange(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_PAYLOCK:
                OnPayLock(cmd);
                break;
            //黄金时代
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE:
                OnLottery(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_RECORDS:
                OnLotteryRecord(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_REMAIN:
                OnLotteryTime(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GOODS_TIPS_BR:
                OnGoodTip_BR(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_ENTER://神之坟场开启
                OnGodsCemteryEnter(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_MONTH_RECHARGE:
                OnMonthyCharge(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_UPDATE_LIMIT_GOODS:
                OnGoodsOnSale(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_OPEN_RECHARGEREWARD:
                OnRechargeReward(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_UPDATE_RECHARGEREWARD:
                RechargeReward(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_PLAYER_ZONEID:
                ReturnZoneID(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CHATCLICK:
                // This case deserializes inline, not through a helper. A null result skips adding
                // the link.
                MSGS2C_MISCCHATCLICK miscChatClick = Google.ProtocolBuffers.MySerializer.Deserialize<Google.ProtocolBuffers.MSGS2C_MISCCHATCLICK>(cmd.body);

                if (miscChatClick != null)
                {                    
                    UIChat.AddChatLink((ChatDataType)(int)miscChatClick.nLinkType, miscChatClick.data);
                }
                break;
            // 神之坟场扫荡
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_RAIDS:
                OnGodsCemteryRaids(cmd);
                break;
            // 神之坟场扫荡进度
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GODSCEMETERY_RAIDS_PROGRESS:
                OnGodsCemteryRaidsUpdate(cmd);
                break;

            //新年祝福        
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWYEAR_START:
                OnNewYear(cmd);
                break;
            //新年祝福关闭  
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWYEAR_CLOSE:
                OnCloseNewYear(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_GOODS_RECAST:
                GoodRecastMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_MIANZHANQUAN:
                OnMianZhan(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_ADD:
                OnCarriage(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_REFRESH:
                OnCarriageRefresh(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_DEL:
                OnCarriageDel(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_GETREWARD:
                OnFindCarriage(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CHANGE_HIRE_COUNT:
                UIAlchemy.refeshDay = true;
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CONTRACT_GOBLIN:
                UIAlchemy.HireGoblin = true;
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ONLINERECV:
                OnReciveOnlineRMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ONLINEGET:
                OnGetOnlineRMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_BLESSLIST:
                OnBlessList(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_BLESSEDLIST:
                OnBlessedList(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_BLESSBACK:
                OnBlessBack(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_BLESSEDBACK:
                OnBlessedBack(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_BLESSCLEAR:
                OnBlessClear();
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_THCOMEAN:
                ShowEmoLaiMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_DOTRADE:
                ShowNoCarMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_THOPEN:
                ShowEmoMn(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_THUPDATE:
                UpdateEMOHP(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWFINGERGUIDE:
                NewFMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_OCCUPIED_LIST:
                OnTradeOccuipedListMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADE_OCCUPIED_CHANGE:
                OnTradeOccupiedChange(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TREASURE:
                UIGoldIsland.bRefresh = true;
                UIMagicLeft.bRefresh = true;
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_VIP_UPDATE:
                UIRecharge.bRefreshVIP = true;                
                break;
            //新手大礼包
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWPLAYERREWARD:
                OnNewPlayerGiftInfo(cmd);
                break;
            //离线经验
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_EXP_OFFLINE:
                OnOfflineExperience(cmd);
                break;
            //邮件领取完成
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_MAIL_RECEIVE_OVER:
                OnSuccessReceive(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CRYSTALDIAL_RESULT:
                OnCrystalDialReward(cmd);
                break;
            // 新区礼包信息
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWAREAGIFT_INFO:
                NewAreaGiftInfo(cmd);
                break;
            // 新区礼包购买
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWAREAGIFT_RETURN:
                NewAreaGiftReturn(cmd);
                break;
            //	开服基金解锁剩余天数
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_NEWAREAGIFT_LOCKDAY:
                NewAreaGiftLockday(cmd);
                break;
            ////交易车位置
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADECAR_NPCPOS:
                OnTradeBiaoChePosMsg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TRADECAR_NPCPOSDIE:
                ChangeTradeBiaoCheState(cmd);
                break;
            //奇遇任务通知
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATE:
                OnUpdateAdventureInfo(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_UPDATEALL:
                OnAdventureInfo(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_REWARDRESULT:
                OnAdventureReward(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_CURID:
                OnAdventureID(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_ADVENTURE_PATHWAYNPC:
                OnAdventureFindWay(cmd);
                break;
            // 限时活动随机任务通知
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_RANDOMQUEST_UPDATE:
                UnitySingleton<UIManager>.Instance.UpdateQuest();
                break;
            //军阶  
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_RANKTITLEINFO:
                OnRankTitle(cmd);
                break;
            //evil boss 宝箱
            case MSGS2C_MISC_TYPE.MSGS2C_RANDOMBOX_UPDATEALL:
                OnExpRoomBox(cmd);
                break;
            //祝福推送
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_WELPRAY:
                OnWelPrayMsg(cmd);
                break;
            //职业觉醒
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_OCCSTAGEUP:
                OnPlayerOccStageUp(cmd);
                break;
            //限时活动通知
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_TIMEEVENTUPDATE:
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIActiveCopy))
                {
                    UIActiveCopy.bRefresh = true;
                }
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_FBENDCOUTDOWN:
                OnRoomLeaveYouShangJiao(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_WORLDLEVEL:
                OnGetWorldLvInfo(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_STARTSERVERDAY:
                MSGS2C_MISC_STARTSERVERDAY startMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_STARTSERVERDAY>(cmd.body);
                if (startMsg != null)
                {
                    // Both days are stored before UpdateBeginActiveObj so that it reads the new
                    // values.
                    UnitySingleton<DataManager>.Instance.nStartServerDay = startMsg.nStartServerDay;
                    UnitySingleton<DataManager>.Instance.nCumuRechargeEndDay = (int)startMsg.nCumuRechargeEndDay;
                    
                    UnitySingleton<UIManager>.Instance.UpdateBeginActiveObj();
                    // Cumulative recharge info is requested only when an end day above zero is
                    // reported.
                    if (UnitySingleton<DataManager>.Instance.nCumuRechargeEndDay > 0)
                    {
                        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_CFG_QUESTCUMURECHARGEINFO>();
                    }
                }
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_DAYTOQUES_UPDATE:
                OnMonthMSg(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_PAY_SUCCEED:
                OnBuyMonthCardSu();
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_REWARD_SUCCEED:
                OnGetMonthCardRe();
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_LVFUND_STATUS:
                OnReciveGrandFundInfo(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_REWARDLVFUND:
                OnGrandGemGet(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_INVESTLVFUND:
                OnBuyLevelFund(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_VIPRECHARGE_INTERFACE:
                OnRecharegeSuccessServer(cmd);
                break;
            case MSGS2C_MISC_TYPE.MSGS2C_MISC_CLIENT_REDPOINT:
                OnRedbyMisc(cmd);
                break;
        }
    }

    private void OnRedbyMisc(CmdInfo cmd)
    {
        MSGS2C_MISC_CLIENT_REDPOINT Redpoint = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_CLIENT_REDPOINT>(cmd.body);
        // nID 1 drives recharge red points and nID 2 drives buff red points. Any other id is
        // ignored.
        switch (Redpoint.nID)
        {
            case 1:                
                    UIRecharge.CheckRed();
                    UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();                
                break;
            case 2:
                    UIQMBuffSHow.CheckRed();                    
                    UnitySingleton<UIManager>.Instance.SHowActiveBuffRed();
                break;
            default:
                break;
        }
    }

    private void OnRecharegeSuccessServer(CmdInfo cmd)
    {
         MSGS2C_MISC_VIPRECHARGE_INTERFACE recharege = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_VIPRECHARGE_INTERFACE>(cmd.body);
         // Tips and the SDK call happen only for a positive total. The recharge window is flagged
         // for refresh in every case, including a zero total.
         if (recharege.nSumGem > 0)
         {
             if (recharege.nExtraCoupon > 0)
             {
                 UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, string.Format(UnitySingleton<DataManager>.Instance.GetString(502207), recharege.nSumGem, recharege.nExtraCoupon));
             }
             else if (recharege.nSumGem > recharege.nRechargeGem)
             {
                 UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, string.Format(UnitySingleton<DataManager>.Instance.GetString(502206), recharege.nSumGem, recharege.nSumGem-recharege.nRechargeGem));
             }
             else
             {
                 UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, string.Format(UnitySingleton<DataManager>.Instance.GetString(502208), recharege.nSumGem));
             }
             // The SDK gets the recharged amount, not the total that includes bonuses.
             SDKManager.sdk.TryCallFunction("OnRecharege", recharege.nRechargeGem.ToString());
         }
         UIRecharge.bRefreshUI = true;
    }

    /// <summary>
    /// 获取开服基金步状态
    /// </summary>
    /// <param name="cmd"></param>
    private void OnReciveGrandFundInfo(CmdInfo cmd)
    {
        MSGS2C_MISC_LVFUND_STATUS grandFundStep = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_LVFUND_STATUS>(cmd.body);
        // DisposeMe runs on the message before it is stored, so DataManager keeps the processed
        // form.
        grandFundStep.DisposeMe();
        UnitySingleton<DataManager>.Instance.serverGrandInfo = grandFundStep;
        UILevelFund.CheckRed();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
        {
            UIRechargeSyetem.bRefreshRed = true;
        }
    }

    /// <summary>
    /// 开服基金购买成功
    /// </summary>
    /// <param name="cmd"></param>
    private void OnBuyLevelFund(CmdInfo cmd)
    {
        MSGS2C_MISC_INVESTLVFUND grandfundMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_INVESTLVFUND>(cmd.body); 
        // The gem cost from the server is passed into DataManager before red points are rechecked.
        UnitySingleton<DataManager>.Instance.GrandFundBuy(grandfundMsg.nGemCost);
        UILevelFund.CheckRed();
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
        {
            UILevelFund.brefreshUI = true;
            UIRechargeSyetem.bRefreshRed = true;
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }

    /// <summary>
    /// 奖励领取成功
    /// </summary>
    /// <param name="cmd"></param>
    private void OnGrandGemGet(CmdInfo cmd)
    {
        MSGS2C_MISC_REWARDLVFUND grandFundMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_REWARDLVFUND>(cmd.body);
        // The level and reward gems mark that fund step as claimed before red points are
        // rechecked.
        UnitySingleton<DataManager>.Instance.GrandFundIsGet(grandFundMsg.nLevel, grandFundMsg.RewardGem);
        UILevelFund.CheckRed();
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
        {
            UILevelFund.brefreshItem = true;
            UIRechargeSyetem.bRefreshRed = true;
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }

    private void OnMonthMSg(CmdInfo cmd)
    {
        MSGS2C_MISC_MCARD_STATUS monthMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_MCARD_STATUS>(cmd.body);
        UIRechargeSyetem.monthCardMsg = monthMsg;
        // Dispose runs on the stored object itself, since monthCardMsg holds the same reference as
        // monthMsg.
        UIRechargeSyetem.monthCardMsg.Dispose();        
    }
    
    private void OnBuyMonthCardSu()
    {
        // Purchase resets the current day to 1 only when a month card status has already arrived.
        // Without one, only the red points and refresh flags change.
        if (UIRechargeSyetem.monthCardMsg != null)
        {
            UIRechargeSyetem.monthCardMsg.curday = 1;
        }
        UIMonthRecharge.CheckRed();
        UIMonthRecharge.bRefreshUI = true;
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
        {
            UIRechargeSyetem.bRefreshRed = true;
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }
    private void OnGetMonthCardRe()
    {
        // The current day is recorded as claimed only when status data exists, so a claim before
        // any status message updates only the UI flags.
        if (UIRechargeSyetem.monthCardMsg != null)
        {
            UIRechargeSyetem.monthCardMsg.getDay.Add(UIRechargeSyetem.monthCardMsg.curday);
        }
        UIMonthRecharge.CheckRed();
        UIMonthRecharge.bRefreshItem = true;
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
        {
            UIRechargeSyetem.bRefreshRed = true;
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }
    /// <summary>
    /// 世界等级、世界等级倍数
    /// </summary>
    /// <param name="cmd"></param>
    private void OnGetWorldLvInfo(CmdInfo cmd)
    {
        MSGS2C_MISC_WORLDLEVEL worldLvMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_WORLDLEVEL>(cmd.body);
        // World level data is kept only while a window that shows it exists. If neither window is
        // present, the message is dropped.
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRoleProperty))
        {
            UIRoleProperty.nFactor = worldLvMsg.nFactor;
            UIRoleProperty.myWorldLv = (int)worldLvMsg.nWorldLevel;
        }
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UITradeBattle))
        {
            UITradeBattle.WolrdLv = (int)worldLvMsg.nWorldLevel;
        }
    }

    /// <summary>
    /// 副本剩余退出时间
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRoomLeaveYouShangJiao(CmdInfo cmd)
    {
        MSGS2C_MISC_FBENDCOUTDOWN countDown = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_FBENDCOUTDOWN>(cmd.body);
        // The exit countdown is set in seconds before the room timer display is cleared.
        UITopRight_Btn.ExitCountdown = countDown.nSec;
        UnitySingleton<UIManager>.Instance.ClearRoomTimeShow();
    }
    private void OnWelPrayMsg(CmdInfo cmd)
    {       
        MSGS2C_MISC_WELPRAY pray = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_WELPRAY>(cmd.body);
        // The effect index is the type shifted by one. For example, nType 0 sets showEffect to 1.
        UIPrayWelfare.showEffect = pray.nType + 1;
        UIPrayWelfare.refreshUI = true;
        UIWelfare.ReSetRedTipShow = true;
    }
    /// <summary>
    /// 军阶 
    /// </summary>
    private void OnRankTitle(CmdInfo cmd)
    {
        MSGS2C_MISC_RANKTITLEINFO ranktitle = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_RANKTITLEINFO>(cmd.body);
        // Clearing first makes each rank title message a full replacement, not a merge.
        UnitySingleton<DataManager>.Instance.rankTitleList.Clear();

        // The loop is bounded by num, not data's length, so data must hold at least num entries or
        // indexing throws. A num of zero leaves the list empty.
        for (int i = 0; i < ranktitle.num; i++)
        {
            UnitySingleton<DataManager>.Instance.rankTitleList.Add(ranktitle.data[i]);
        }
        UIRankTitle.CheckRedTip();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();

        if(UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIRank))
        {
            UIRank.bRefreshRedTip = true;
            UIRankTitle.bRefresh = true;
        }
    }


    //奇遇系统
    private void OnAdventureInfo(CmdInfo cmd)
    {
        MSGS2C_MISC_ADVENTURE_UPDATEALL adventureInfo = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_ADVENTURE_UPDATEALL>(cmd.body);
        UnitySingleton<QuestManager>.Instance.SerializerAdventure(adventureInfo.data);
    }
    private void OnUpdateAdventureInfo(CmdInfo cmd)
    {
        MSGS2C_MISC_ADVENTURE_UPDATE data = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_ADVENTURE_UPDATE>(cmd.body);
        UnitySingleton<QuestManager>.Instance.UpdateAdventureInfo(data);
    }
    private void OnAdventureReward(CmdInfo cmd)
    {
        MSGS2C_MISC_ADVENTURE_REWARDRESULT data = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_ADVENTURE_REWARDRESULT>(cmd.body); ;
        UnitySingleton<QuestManager>.Instance.UpdateAdventureInfo(data);
        UIAdventureReward.bRefresh = true;
        // An id of 0 also requests a full refresh of the adventure reward window, on top of the
        // normal refresh.
        if (data.id == 0)
        {
            UIAdventureReward.bRefreshAll = true;
        }
    }
    private void OnAdventureID(CmdInfo cmd)
    {
        MSGS2C_MISC_ADVENTURE_CURID data = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_ADVENTURE_CURID>(cmd.body);
        UnitySingleton<QuestManager>.Instance.adventureID = data.id;
    }
    private void OnAdventureFindWay(CmdInfo cmd)
    {
        MSGS2C_MISC_ADVENTURE_PATHWAYNPC data = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_ADVENTURE_PATHWAYNPC>(cmd.body);
        // Pathing starts before the quest window closes, and the window is closed only if it is
        // open.
        UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole(data.orgName, false);
        if (UnitySingleton<UIManager>.Instance.UIisOpen(UI_ID_NAME.UIAdventureQuest))
        {
            UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UIAdventureQuest, false);
        }
    }

    private void OnTradeBiaoChePosMsg(CmdInfo cmd)
    {

    }
    private void ChangeTradeBiaoCheState(CmdInfo cmd)
    {

    }
    private void OnPlayerOccStageUp(CmdInfo cmd)
    {
        MSGS2C_MISC_OCCSTAGEUP occStageUp = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_OCCSTAGEUP>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage = occStageUp.nOccStage;

        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIAwakeSystem))
        {
            // Any open awakening window is closed before the success display is shown.
            UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIAwakeSystem);
        }
        string occName = string.Empty;
        // Stages outside these four leave the name empty, and the success display still shows.
        switch (occStageUp.nOccStage)
        {
            case (byte)OccStage.FirstAwake:
                occName = UnitySingleton<DataManager>.Instance.GetString(530804);
                break;
            case (byte)OccStage.SecondAcwake:
                occName = UnitySingleton<DataManager>.Instance.GetString(530805);
                break;
            case (byte)OccStage.ThreeAwake:
                occName = UnitySingleton<DataManager>.Instance.GetString(530806);
                break;
            case (byte)OccStage.ForthAwake:
                occName = UnitySingleton<DataManager>.Instance.GetString(530808);
                break;
        }
        // The model comes from the awakening step data for the new stage, so that data must exist
        // for every stage the server sends.
        OccstageupStageModel model = UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(occStageUp.nOccStage).GetMyModel();
        // Only stage 1 marks the success display as a skill upgrade.
        UIOccSuccess.IsSkillUp = occStageUp.nOccStage == 1;
        UnitySingleton<UIManager>.Instance.ShowSuccessInfo(UnitySingleton<DataManager>.Instance.GetString(530828), model.mID, model.PosY, model.fScale, occName ,180f);
        UnitySingleton<UIManager>.Instance.UpdateOccName();
        UnitySingleton<UIManager>.Instance.UpdateOccIcon();
        UITopRight_Btn.up_occ_step = true;
    }
    private void OnCrystalDialReward(CmdInfo cmd)
    {
        MSGS2C_MISC_CRYSTALDIAL_RESULT msgReward
            = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_CRYSTALDIAL_RESULT>(cmd.body);
        // The reward is kept only while the recharge activity window exists. Otherwise it is not
        // stored anywhere.
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeActivity))
        {
            UICrystalDial.RewardMsg = msgReward;
        }
    }
    // 新区礼包
    private void NewAreaGiftInfo(CmdInfo cmd)
    {
       MSGS2C_MISC_NEWAREAGIFT_INFO beginGiftInfoMsg = Google.ProtocolBuffers.MySerializer.Deserialize<MSGS2C_MISC_NEWAREAGIFT_INFO>(cmd.body);
       // A negative count is logged and dropped. A count of zero passes this check but leaves bef
       // false below, so nothing is stored.
       if (beginGiftInfoMsg.num < 0)
       {
           Debug.LogError("开服好礼消息为："+beginGiftInfoMsg.num);
           return;
       }
       bool bef = false;
       // Any entry whose state is not 1 sets the top-right gift flag. If every entry is 1, the
       // method returns before storing, and the previous msgBeginGift stays in place.
       for (int i = 0; i < beginGiftInfoMsg.num; i++)
       {
           if(beginGiftInfoMsg.newAreaInfo[i].state != 1)
           {
               UITopRight_Btn.bHaveBEGift = true;
               bef = true;
               break;
           }
       }
       if(!bef)
       {
           return;
       }
        // The message is stored before CheckHaveReword so that the check reads the new data.
        UIBeginGift.msgBeginGift = beginGiftInfoMsg;
        UIBeginGift.CheckHaveReword();
        for (int i = 0; i < beginGiftInfoMsg.num; i++)
        {
            if (beginGiftInfoMsg.newAreaInfo[i].state != 1)
            {
                UITopRight_Btn.bHaveBEGift = true;
                break;
            }
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }
}
