using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// The handlers of the miscellaneous notices (MSGS2C_MISC) that NetManagerMisc's OnMiSCMsg hands on
/// by subtype and that NetManagerMisc does not hold. Each hands the notice to the window or data it
/// is for. Where that feature (its window, data and message) is not in this build, the handler
/// says so and has nothing to hand it to.
/// </summary>
public partial class NetManager
{
    #region 神之坟场
    /// <summary>
    /// The gods' cemetery's reward. The gods' cemetery (its window, data and messages) is not in
    /// this build; there is nothing to hand the notice to.
    /// </summary>
    private void GodsCemteryReward(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The gods' cemetery's battle buff; not in this build (see GodsCemteryReward).
    /// </summary>
    private void GodsCemteryBuff(CmdInfo cmd)
    {
    }

    /// <summary>
    /// A buff bought in the gods' cemetery; not in this build (see GodsCemteryReward).
    /// </summary>
    private void OnDemonBuyBuff(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The gods' cemetery opened; not in this build (see GodsCemteryReward).
    /// </summary>
    private void OnGodsCemteryEnter(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The gods' cemetery's sweep; not in this build (see GodsCemteryReward).
    /// </summary>
    private void OnGodsCemteryRaids(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The gods' cemetery's sweep progress; not in this build (see GodsCemteryReward).
    /// </summary>
    private void OnGodsCemteryRaidsUpdate(CmdInfo cmd)
    {
    }
    #endregion

    #region 寄售保护
    /// <summary>
    /// The list of protected consignment goods changed. Consignment (its window, data and
    /// messages) is not in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnRefreshProtectGood(CmdInfo cmd)
    {
    }

    /// <summary>
    /// A consignment protection's state changed; not in this build (see OnRefreshProtectGood).
    /// </summary>
    private void OnProtectStateChange(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The world war's report: its two sides' scores (UIWorldWarReport.ShowThis), and the prompt
    /// to join it (UIWorldWard), only where the report shows: a player with a camp.
    /// </summary>
    private void OnWorldWarReport(CmdInfo cmd)
    {
        MSGS2C_MISC_ENTERWORLDWAR msg = MySerializer.Deserialize<MSGS2C_MISC_ENTERWORLDWAR>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowPanel<UIWorldWarReport>().ShowThis(msg.clanValue, msg.allianceValue);
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.m_btCamp != 0)
            UnitySingleton<UIManager>.Instance.ShowPanel<UIWorldWard>();
    }

    /// <summary>
    /// The fashion the main player wears changed (the answer to wearing or taking one off): its
    /// index and model; the player's model and the wardrobe's rows show it.
    /// </summary>
    private void OnFashionChange(CmdInfo cmd)
    {
        MSGS2C_MISC_FASHION_CHANGE msg = MySerializer.Deserialize<MSGS2C_MISC_FASHION_CHANGE>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        player.m_DefaultFashionIndex = msg.index;
        player.CurFashionModelID = msg.modelid;
        player.SetUpdateModel();
        UIRoleFashion.RefreshUI = true;
    }

    /// <summary>
    /// One of the main player's state limits changed (e.g. using goods forbidden).
    /// </summary>
    private void OnLimitState(CmdInfo cmd)
    {
        MSGS2C_LIMITSTATE msg = MySerializer.Deserialize<MSGS2C_LIMITSTATE>(cmd.body);
        LimitState.flags.SetState((ESHAPE_STATE_LIMIT)msg.nFlag, msg.nValue);
    }

    /// <summary>
    /// The payment lock. Payment is not rebuilt here (billing always answers unpaid); there is
    /// nothing to hand the notice to.
    /// </summary>
    private void OnPayLock(CmdInfo cmd)
    {
    }

    #region 黄金时代
    /// <summary>
    /// An equipment lottery draw's result: the lottery window, when open, shows it
    /// (UILottery.Reward).
    /// </summary>
    private void OnLottery(CmdInfo cmd)
    {
        MSGS2C_MISC_LOTTERY info = MySerializer.Deserialize<MSGS2C_MISC_LOTTERY>(cmd.body);
        GameObject ui = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UILottery);
        if (ui != null)
            ui.GetComponent<UILottery>().Reward(info);
    }

    /// <summary>
    /// The lottery records: the records panel shows them on its next step
    /// (UILotteryRecord.record).
    /// </summary>
    private void OnLotteryRecord(CmdInfo cmd)
    {
        UILotteryRecord.record = MySerializer.Deserialize<MSGS2C_MISC_LOTTERY_LOG>(cmd.body);
        UILotteryRecord.updateDate = true;
    }

    /// <summary>
    /// The lottery's time: when the next free totem draw comes (the script value "LotteryRune").
    /// The lottery window, when made, shows its totem draw again, and the red dots follow.
    /// </summary>
    private void OnLotteryTime(CmdInfo cmd)
    {
        MSGS2C_MISC_LOTTERY_TIME msg = MySerializer.Deserialize<MSGS2C_MISC_LOTTERY_TIME>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.scriptData["LotteryRune"] = msg.time;
        UILottery.CheckLottery();
        GameObject ui = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UILottery);
        if (ui != null)
            ui.GetComponent<UILottery>().ShowTotem();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }
    #endregion

    /// <summary>
    /// A goods tip at the bottom right. Those tips and their message are not in this build;
    /// there is nothing to hand the notice to.
    /// </summary>
    private void OnGoodTip_BR(CmdInfo cmd)
    {
    }

    #region 充值
    /// <summary>
    /// The monthly recharge. Its page and message are not in this build; there is nothing to
    /// hand the notice to.
    /// </summary>
    private void OnMonthyCharge(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The goods on sale for a limited time changed. The mall's limited goods and their message
    /// are not in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnGoodsOnSale(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The recharge rewards opened. Their page and message are not in this build; there is
    /// nothing to hand the notice to.
    /// </summary>
    private void OnRechargeReward(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The recharge rewards changed; not in this build (see OnRechargeReward).
    /// </summary>
    private void RechargeReward(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The main player's zone. Its message is not in this build (the zone chosen at login is
    /// LoginInfo's); there is nothing to hand the notice to.
    /// </summary>
    private void ReturnZoneID(CmdInfo cmd)
    {
    }

    #region 新年祝福
    /// <summary>
    /// The new year blessing started. The new year event (its window, data and messages) is not
    /// in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnNewYear(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The new year blessing ended; not in this build (see OnNewYear).
    /// </summary>
    private void OnCloseNewYear(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The result of a goods recast. Its message is not in this build; there is nothing to hand
    /// the notice to.
    /// </summary>
    private void GoodRecastMsg(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The battle exemption tickets. Their data and message are not in this build; there is
    /// nothing to hand the notice to.
    /// </summary>
    private void OnMianZhan(CmdInfo cmd)
    {
    }

    #region 运镖
    /// <summary>
    /// The main player's escort carriage was added. The escort (its carriage data and messages)
    /// is not in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnCarriage(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The escort carriage changed; not in this build (see OnCarriage).
    /// </summary>
    private void OnCarriageRefresh(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The escort carriage is gone; not in this build (see OnCarriage).
    /// </summary>
    private void OnCarriageDel(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The escort's reward was given; not in this build (see OnCarriage).
    /// </summary>
    private void OnFindCarriage(CmdInfo cmd)
    {
    }
    #endregion

    #region 在线奖励
    /// <summary>
    /// The online reward's state. The online rewards (their window, data and messages) are not in
    /// this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnReciveOnlineRMsg(CmdInfo cmd)
    {
    }

    /// <summary>
    /// An online reward was taken; not in this build (see OnReciveOnlineRMsg).
    /// </summary>
    private void OnGetOnlineRMsg(CmdInfo cmd)
    {
    }
    #endregion

    #region 祝福
    /// <summary>
    /// The players the main player can bless. The blessings (their window UIBless, data and
    /// messages) are not in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnBlessList(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The players who blessed the main player; not in this build (see OnBlessList).
    /// </summary>
    private void OnBlessedList(CmdInfo cmd)
    {
    }

    /// <summary>
    /// A blessing was given; not in this build (see OnBlessList).
    /// </summary>
    private void OnBlessBack(CmdInfo cmd)
    {
    }

    /// <summary>
    /// A blessing was received; not in this build (see OnBlessList).
    /// </summary>
    private void OnBlessedBack(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The blessings were cleared; not in this build (see OnBlessList).
    /// </summary>
    private void OnBlessClear()
    {
    }
    #endregion

    #region 恶魔来袭
    /// <summary>
    /// A demon is coming. The demon raid (its window, data and messages) is not in this build;
    /// there is nothing to hand the notice to.
    /// </summary>
    private void ShowEmoLaiMsg(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The trade of the demon raid has no carriage; not in this build (see ShowEmoLaiMsg).
    /// </summary>
    private void ShowNoCarMsg(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The demon raid opened; not in this build (see ShowEmoLaiMsg).
    /// </summary>
    private void ShowEmoMn(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The demon's HP changed; not in this build (see ShowEmoLaiMsg).
    /// </summary>
    private void UpdateEMOHP(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The new player's finger guide. The guide and its message are not in this build; there is
    /// nothing to hand the notice to.
    /// </summary>
    private void NewFMsg(CmdInfo cmd)
    {
    }

    #region 商会占领
    /// <summary>
    /// The trade occupation list. The trade occupation (its windows, table and messages) is not
    /// in this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnTradeOccuipedListMsg(CmdInfo cmd)
    {
    }

    /// <summary>
    /// A trade occupation changed; not in this build (see OnTradeOccuipedListMsg).
    /// </summary>
    private void OnTradeOccupiedChange(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The new player gift: the seconds until it can be taken (UIManager.TimeForNPG, which the
    /// main screen's top right counts down while it has the gift, UITopRight_Btn.bHaveNPGift).
    /// </summary>
    private void OnNewPlayerGiftInfo(CmdInfo cmd)
    {
        MSGS2C_MISC_NEWPLAYERREWARD msg = MySerializer.Deserialize<MSGS2C_MISC_NEWPLAYERREWARD>(cmd.body);
        UIManager.TimeForNPG = msg.nRemainTime;
        UITopRight_Btn.bHaveNPGift = true;
    }

    /// <summary>
    /// The room's grade, wave and target: DataManager holds them, and the left panel shows the
    /// target (SetRoomStage) and the grade with its countdown (bRoomScore).
    /// </summary>
    private void ShowRoomInfo(MSGS2C_COPYROOM_INFO msg)
    {
        DataManager data = UnitySingleton<DataManager>.Instance;
        data.CurChallRoomStage = msg.stage;
        data.ChallRoomStageTime[msg.stage] = msg.stagetime;
        data.CurChallRoomBatch = msg.batch;
        data.CurChallRoomSum = msg.batchsum;
        UILeft_new.bRoomScore = true;
        GameObject left = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UILeft);
        if (left != null)
            left.GetComponent<UILeft_new>().SetRoomStage(EShowRoomType.ESHOW_LEFTTYPE1, msg.roomindex, msg.targetstrid, msg.stage, msg.targetdes);
    }

    /// <summary>
    /// The feature to announce next: DataManager holds it and the preview window shows it (it
    /// closes itself when the table has no such feature).
    /// </summary>
    private void OnNewFunction(CmdInfo cmd)
    {
        MSGS2C_MISC_NEWFUNC_ACHIEVE msg = MySerializer.Deserialize<MSGS2C_MISC_NEWFUNC_ACHIEVE>(cmd.body);
        UnitySingleton<DataManager>.Instance.newFunctionID = (int)msg.nID;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UINewFunction);
    }

    /// <summary>
    /// A privilege gift on sale for a time: it replaces the one of the same id in
    /// UITopLeft_New.giftMsgList, and the main screen's top left shows its button again.
    /// </summary>
    private void OnPreGift(CmdInfo cmd)
    {
        MSGS2C_PRE_PRIVILEGEGOODS msg = MySerializer.Deserialize<MSGS2C_PRE_PRIVILEGEGOODS>(cmd.body);
        UITopLeft_New.giftMsgList.RemoveAll(g => g.nID == msg.nID);
        UITopLeft_New.giftMsgList.Add(msg);
        GameObject topLeft = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UITopLeft);
        if (topLeft != null)
            topLeft.GetComponent<UITopLeft_New>().ShowPreGift();
    }

    /// <summary>
    /// The experience the main player earned offline (UIOfflineExp.MsgForOfflineExp); the main
    /// screen's bottom shows its button again (UIBottom_new.UpdateShowofflineBtn) when it is open.
    /// </summary>
    private void OnOfflineExperience(CmdInfo cmd)
    {
        MSGS2C_MISC_EXP_OFFLINE msg = MySerializer.Deserialize<MSGS2C_MISC_EXP_OFFLINE>(cmd.body);
        UIOfflineExp.MsgForOfflineExp = msg.exp;
        GameObject bottom = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIBottom);
        if (bottom != null)
            bottom.SendMessage("UpdateShowofflineBtn", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The mail's attachments were all taken. The mail (its pages, data and messages) is not in
    /// this build; there is nothing to hand the notice to.
    /// </summary>
    private void OnSuccessReceive(CmdInfo cmd)
    {
    }

    #region 新区礼包
    /// <summary>
    /// A new server gift was bought. Its message is not in this build (the gifts' states come
    /// with MSGS2C_MISC_NEWAREAGIFT_INFO); there is nothing to hand the notice to.
    /// </summary>
    private void NewAreaGiftReturn(CmdInfo cmd)
    {
    }

    /// <summary>
    /// The days until the new server gifts unlock; not in this build (see NewAreaGiftReturn).
    /// </summary>
    private void NewAreaGiftLockday(CmdInfo cmd)
    {
    }
    #endregion

    /// <summary>
    /// The treasure boxes of the evil boss room. Those boxes and their message are not in this
    /// build; there is nothing to hand the notice to.
    /// </summary>
    private void OnExpRoomBox(CmdInfo cmd)
    {
    }

    #region NPC
    /// <summary>
    /// The NPC the main player last touched to talk to (null: none in reach), with the flag and
    /// text the touch came with.
    /// </summary>
    public Monster touchNPC;
    public bool touchNPCFlag;
    public string touchNPCParam = string.Empty;

    /// <summary>
    /// Touches an NPC to ask the server for its dialogue. No message of that request is in this
    /// build, so the touch is kept (touchNPC) and nothing is sent.
    /// </summary>
    public void TouchNPC(Monster npc, bool flag, string param)
    {
        touchNPC = npc;
        touchNPCFlag = flag;
        touchNPCParam = param ?? string.Empty;
    }
    #endregion

    /// <summary>
    /// Asks the server to mount or dismount the main player's ride. No message of that request is
    /// in this build, so there is nothing to send.
    /// </summary>
    public void SendRideStateChange()
    {
    }
    #region 排行榜, 抽奖, 充值活动
    /// <summary>
    /// A ranking the rank window asked for (RelationUserListCmd): the window shows it on its next
    /// step.
    /// </summary>
    private void OnRankList(CmdInfo cmd)
    {
        UIRank.info = MySerializer.Deserialize<RelationUserListCmd>(cmd.body);
        UIRank.bRefresh = true;
    }

    /// <summary>
    /// A totem lottery draw's result: the lottery window shows it on its next step
    /// (UILottery.totemMsg).
    /// </summary>
    private void OnTotemLottery(CmdInfo cmd)
    {
        UILottery.totemMsg = MySerializer.Deserialize<MSGS2C_TOTEM_LOTTERY>(cmd.body);
    }

    /// <summary>
    /// A rune's upgrade: the rune takes its new level; the rune list, the rune's info and the
    /// slots show it again, and the totem's red dots are checked again.
    /// </summary>
    private void OnRuneUpgrade(CmdInfo cmd)
    {
        MSGS2C_RUNE_UPGRADE msg = MySerializer.Deserialize<MSGS2C_RUNE_UPGRADE>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        MyTotemRuneInfo rune = player == null ? null : player.GetRuneByID(msg.nID);
        if (rune == null)
            return;
        rune.TotemRuneLevel = msg.nLevel;
        UITotemList.bRefreshRuneData = true;
        UITotemInfo.bRefreshRune = true;
        UIMyTotem.RefreshSelectPos = true;
        UITotem.CheckAllRedTip();
    }

    /// <summary>
    /// The recharge ranking event (UIRecARank.rechargeRankMsg); the main screen shows its button.
    /// </summary>
    private void OnRechargeRankInfo(CmdInfo cmd)
    {
        UIRecARank.rechargeRankMsg = MySerializer.Deserialize<MSGS2C_MC_RECHARGERANK_INFO>(cmd.body);
        UITopRight_Btn.refreshRecActiveShow = true;
    }

    /// <summary>
    /// The spending ranking event (UIRecARank.costRankMsg); the main screen shows its button.
    /// </summary>
    private void OnCostRankInfo(CmdInfo cmd)
    {
        UIRecARank.costRankMsg = MySerializer.Deserialize<MSGS2C_MC_COSTRANK_INFO>(cmd.body);
        UITopRight_Btn.refreshRecActiveShow = true;
    }

    /// <summary>
    /// The player's place and reward state in the recharge ranking; the ranking panel shows it
    /// on its next step.
    /// </summary>
    private void OnRechargeRankSelf(CmdInfo cmd)
    {
        UIRecARank.myRechareRankR = MySerializer.Deserialize<MSGS2C_MC_RECHARGERANK_SELFRANK>(cmd.body);
        UIRecARank.bRefreshReward = true;
    }

    /// <summary>
    /// The player's place and reward state in the spending ranking (see OnRechargeRankSelf).
    /// </summary>
    private void OnCostRankSelf(CmdInfo cmd)
    {
        UIRecARank.myCostRankRewardM = MySerializer.Deserialize<MSGS2C_MC_COSTRANK_SELFRANK>(cmd.body);
        UIRecARank.bRefreshReward = true;
    }
    #endregion

    #region 宠物
    /// <summary>
    /// A pet of the player, got or changed: it is added, or the player's pet of that id takes the
    /// new values (in place, so the pet window's shown pet keeps them); the pet window refreshes
    /// it on its next step and the red tips are checked again.
    /// </summary>
    private void OnPetInfo(CmdInfo cmd)
    {
        MSGS2C_PET_INFO msg = MySerializer.Deserialize<MSGS2C_PET_INFO>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        PetData pet = player.GetPetData(msg.id);
        if (pet == null)
        {
            pet = new PetData();
            pet.ID = msg.id;
            player.pets.Add(pet);
        }
        pet.Index = msg.index;
        pet.level = msg.level;
        pet.Quality = msg.quality;
        pet.startRank = msg.star;
        pet.CurExp = msg.exp;
        pet.CurMaxExp = msg.maxexp;
        pet.TalentPoint = msg.talentpoint;
        pet.PetCurSkill.Clear();
        for (int i = 0; i < msg.skills.Length && i < msg.skilllvs.Length; i++)
            pet.PetCurSkill.Add(new PetSkillData { skillID = msg.skills[i], skillLv = msg.skilllvs[i] });
        pet.talents.Clear();
        for (int i = 0; i < msg.talents.Length && i < msg.talentlvs.Length; i++)
            pet.talents.Add(new PetTalentAddInfo { TalentID = msg.talents[i], TalentLv = msg.talentlvs[i] });
        pet.equips.Clear();
        for (int i = 0; i < msg.equipids.Length && i < msg.equipindexes.Length && i < msg.equipposes.Length && i < msg.equiplevels.Length; i++)
            pet.equips.Add(new PetEquipSever { eID = msg.equipids[i], eIndex = msg.equipindexes[i], EquipPos = msg.equipposes[i], upLevel = msg.equiplevels[i] });
        if (msg.fight != 0 && player.petShowData.PetID != msg.id)
        {
            player.petShowData.PetID = msg.id;
            UIPet.ReFreshPetFight = true;
        }
        else if (msg.fight == 0 && player.petShowData.PetID == msg.id)
        {
            player.petShowData.PetID = 0;
            UIPet.ReFreshPetFight = true;
        }
        UIPet.needRefreshPetID = msg.id;
        if (UIPet.CurShowPet == pet)
            UIPetDetailInfo.bNeedRefreshPetData = true;
        UIPet.CheckPetAllFunction();
    }

    /// <summary>
    /// A genie form evolved: its level and the evolution exp left; the evolution page shows it
    /// again with its effect.
    /// </summary>
    private void OnGenieEvolution(CmdInfo cmd)
    {
        MSGS2C_PET_EVOLUTION msg = MySerializer.Deserialize<MSGS2C_PET_EVOLUTION>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        player.genieEvoLv[msg.nEvoID] = msg.nLevel;
        player.GenieEvoExp = msg.nEvoExp;
        UIGenieEvolution.CheckRed();
        UIGenieEvolution.refreshUI = true;
        UIGenieEvolution.showEvoUpEffect = true;
    }

    /// <summary>
    /// A genie form unlocked, at level 1: the evolution page shows it anew.
    /// </summary>
    private void OnGenieEvoUnlock(CmdInfo cmd)
    {
        MSGS2C_PET_EVOUNLOCK msg = MySerializer.Deserialize<MSGS2C_PET_EVOUNLOCK>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.genieEvoLv[msg.nEvoID] = 1;
        UIGenieEvolution.CheckRed();
        UIGenieEvolution.refreshID = msg.nEvoID;
    }

    /// <summary>
    /// An elder's skill enchant upgraded: its level; the upgrade panel shows it again.
    /// </summary>
    private void OnElderPotenLevelUp(CmdInfo cmd)
    {
        MSGS2C_ELDER_POTENLEVELUP msg = MySerializer.Deserialize<MSGS2C_ELDER_POTENLEVELUP>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.SetElderEnchantLv(msg.nElderID, msg.nPotenID, msg.nLevel);
        UIElderSkillUP.upSkillResult = 1;
    }

    /// <summary>
    /// The genie shows another form: the level and evolution pages show it again.
    /// </summary>
    private void OnGenieChangeEvo(CmdInfo cmd)
    {
        MSGS2C_PET_CHANGE_EVO msg = MySerializer.Deserialize<MSGS2C_PET_CHANGE_EVO>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieUseEvoID = msg.nModelID;
        UIGenieEvolution.refreshUI = true;
        UIGenieUp.refreshUI = true;
    }
    #endregion

    #region 世界Boss、复活
    /// <summary>
    /// A world boss's kill log: the boss window shows it on its next step, when that boss is
    /// the one it shows (UIWorldBoss.killLog).
    /// </summary>
    private void OnBossDeathLog(CmdInfo cmd)
    {
        UIWorldBoss.killLog = MySerializer.Deserialize<MSGS2C_BOSS_DEATHLOG>(cmd.body);
    }

    /// <summary>
    /// The leader war boss's damage ranking: the damage panel shows it on its next step
    /// (UIBossHurt.hurtInfo).
    /// </summary>
    private void OnLeaderWarHurtInfo(CmdInfo cmd)
    {
        UIBossHurt.hurtInfo = MySerializer.Deserialize<MSGS2C_LEADERWAR_HURTINFO>(cmd.body);
    }

    /// <summary>
    /// The main player died: the revive window opens with who killed it and how it may revive
    /// (UIReborn.ShowReborn).
    /// </summary>
    private void OnReliveInfo(CmdInfo cmd)
    {
        MSGS2C_RELIVE_INFO msg = MySerializer.Deserialize<MSGS2C_RELIVE_INFO>(cmd.body);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIReborn);
        GameObject ui = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIReborn);
        if (ui != null)
            ui.GetComponent<UIReborn>().ShowReborn(msg);
    }

    /// <summary>
    /// A quest of the main player changed: QuestManager takes it and the left panel shows the
    /// quests again.
    /// </summary>
    private void OnQuestUpdate(CmdInfo cmd)
    {
        MSGS2C_QUEST_UPDATE msg = MySerializer.Deserialize<MSGS2C_QUEST_UPDATE>(cmd.body);
        UnitySingleton<QuestManager>.Instance.SetQuest((int)msg.groupID, (int)msg.questID, (EQuestState)msg.state, msg.timeRemain, msg.vars);
        UnitySingleton<UIManager>.Instance.UpdateQuest();
    }

    /// <summary>
    /// The main player is now on another map or line, or in another kind of scene.
    /// </summary>
    private void OnChangeMap(CmdInfo cmd)
    {
        MSGS2C_CHANGEMAP msg = MySerializer.Deserialize<MSGS2C_CHANGEMAP>(cmd.body);
        UnitySingleton<SceneManager>.Instance.EnterMap(msg.mapid, msg.mapline, (ServerSceneType)msg.scenetype);
    }

    /// <summary>
    /// The main player's team as it now is: TeamManager holds it and the left panel's team list
    /// shows it again.
    /// </summary>
    private void OnTeamInfo(CmdInfo cmd)
    {
        MSGS2C_TEAM_INFO msg = MySerializer.Deserialize<MSGS2C_TEAM_INFO>(cmd.body);
        TeamManager team = UnitySingleton<TeamManager>.Instance;
        team.LeaderID = msg.leaderID;
        team.teamMember = new System.Collections.Generic.List<TeamMemberInfo>(msg.members ?? new TeamMemberInfo[0]);
        GameObject left = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UILeft);
        if (left != null)
            left.GetComponent<UILeft_new>().UpdateTeam();
    }
    #endregion

    #region 设置
    /// <summary>
    /// One of the main player's key values (SETKEY_TYPE) as the server now holds it, the answer
    /// to PlayerManager.SendSetKey: it goes in Player.HotKey, the skill bar shows a skill key's
    /// skill (UIBottomRight.SetSkill), the settings window shows it again, and the fashion key
    /// changes what the model shows.
    /// </summary>
    private void OnSetKey(CmdInfo cmd)
    {
        MSGS2C_SETKEY msg = MySerializer.Deserialize<MSGS2C_SETKEY>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null || msg.key >= player.HotKey.Length)
            return;
        uint preValue = player.HotKey[msg.key];
        player.HotKey[msg.key] = msg.value;
        GameObject bottomRight = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIBottomRight);
        if (bottomRight != null)
            bottomRight.GetComponent<UIBottomRight>().SetSkill(msg.key, (int)preValue);
        if (msg.key == (byte)SETKEY_TYPE.SHOW_CLOTH)
            player.SetUpdateModel();
        UISysSetting.refreshUI = true;
    }

    /// <summary>
    /// The server's offline auto-fight settings: the settings window's offline page shows them
    /// (UIOffLineSetting.settingMsg).
    /// </summary>
    private void OnOffLineSetting(CmdInfo cmd)
    {
        UIOffLineSetting.settingMsg = MySerializer.Deserialize<MSGS2C_SETOFFLINEAF>(cmd.body);
        UIOffLineSetting.bRefreshSetting = true;
    }
    #endregion

    /// <summary>
    /// A team invitation to answer: it joins the invitations waiting (TeamManager.teamInvite),
    /// and the main screen shows its team button, which opens them (UITeamApplyTip).
    /// </summary>
    private void OnTeamInvite(CmdInfo cmd)
    {
        UnitySingleton<TeamManager>.Instance.teamInvite.Add(MySerializer.Deserialize<MSGS2C_QUESTIFAGREED2JOINTEAM>(cmd.body));
        UnitySingleton<UIManager>.Instance.UpdateBtnTeamAdmin();
    }

    /// <summary>
    /// What the player's grab of a family red packet gave: the red packet window shows it
    /// (UIHongBao.resultMsg).
    /// </summary>
    private void OnRedPacketResult(CmdInfo cmd)
    {
        UIHongBao.resultMsg = MySerializer.Deserialize<MSGS2C_FAMILY_REDPACKET_RESULT>(cmd.body);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIHongBao);
    }
}
