using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// The game's connections to the login and game servers (NetClient, frame format there), and the
/// dispatch of what they send: on the frame loop each body received is handed to the handler
/// registered for its command (CmdInfo.cmd); a handler of a command with subtypes reads
/// CmdInfo.msgtype itself.
/// The way in: LS_login / LS_Register connect the login server (LS_Socket) and send the account;
/// the login server answers (OnLoginReturn, OnRegisterReturn) and sends the server list
/// (OnServerList); the server choice (SendSelectServerQuestCmd) gets the game server's address
/// (OnSelectServerReturn), which is connected and signed in to; the game server sends the role
/// list (OnSelectUserInfoList), the role is entered and the game server sends the main player's
/// data (OnEnterGame).
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    /// <summary>
    /// String of "cannot reach the server".
    /// </summary>
    const int StrNoServer = 109001;
    /// <summary>
    /// The text of an ELoginResult code is string StrLoginResult + code.
    /// </summary>
    const int StrLoginResult = 109100;

    private readonly NetClient loginNet = new NetClient();
    private readonly NetClient gameNet = new NetClient();
    private readonly Dictionary<ushort, Action<CmdInfo>> handlers = new Dictionary<ushort, Action<CmdInfo>>();

    /// <summary>
    /// The last enter-game message, as the server sent it (OnEnterGame applies it).
    /// </summary>
    public EnterGameCmd EnterGameData;

    public bool Init()
    {
        return true;
    }

    void Awake()
    {
        Register(UserLoginReturnCmd.CMD, OnLoginReturn);
        Register(UserRegisterReturnCmd.CMD, OnRegisterReturn);
        Register(ServerListCmd.CMD, OnServerList);
        Register(SelectServerReturnCmd.CMD, OnSelectServerReturn);
        Register(SelectUserInfoListCmd.CMD, OnSelectUserInfoList);
        Register(EnterGameCmd.CMD, OnEnterGame);
        Register(MSGS2C_GOODS_CHANGE.CMD, OnGoodsChange);
        Register(MSGS2C_MONEY_CHANGE.CMD, OnMoneyChange);
        Register(MSGS2C_EXP_CHANGE.CMD, OnExpChange);
        Register(MSGS2C_COPYROOM_INFO.CMD, OnRoomLifeTime);
        Register(MSGS2C_COPYROOM_REENTER.CMD, OnRoomReEnter);
        Register(MSGS2C_COUNTRY.CMD, OnActiveCountry);
        Register(MSGS2C_EVENTLOG.CMD, OnEventLog);
        Register(MSGS2C_MISC.CMD, OnMiSCMsg);
        Register(MSGS2C_SEALEXCHANGE.CMD, OnReSealExchangeMsg);
        Register(MSGS2C_VIPMATCH.CMD, OnVIPMessage);
        Register(MSGS2C_WINDOWSEFFECT.CMD, OnPostEffect);
        Register(MSGS2C_LIMITSTATE.CMD, OnLimitState);
        Register(RelationUserListCmd.CMD, OnRankList);
        Register(MSGS2C_TOTEM_LOTTERY.CMD, OnTotemLottery);
        Register(MSGS2C_RUNE_UPGRADE.CMD, OnRuneUpgrade);
        Register(MSGS2C_MC_RECHARGERANK_INFO.CMD, OnRechargeRankInfo);
        Register(MSGS2C_MC_COSTRANK_INFO.CMD, OnCostRankInfo);
        Register(MSGS2C_MC_RECHARGERANK_SELFRANK.CMD, OnRechargeRankSelf);
        Register(MSGS2C_MC_COSTRANK_SELFRANK.CMD, OnCostRankSelf);
        Register(MSGS2C_PRE_CUMURECHARGE.CMD, OnCumuRecharge);
        Register(MSGS2C_PRE_CUMUCOST.CMD, OnCumuCost);
        Register(MSGS2C_PRE_GETCUMUREWARD.CMD, OnCumuRewardGet);
        Register(MSGS2C_MC_FSTCHARGE_QUERY.CMD, OnFirstRechargeState);
        Register(MSGS2C_PET_INFO.CMD, OnPetInfo);
        Register(MSGS2C_PET_EVOLUTION.CMD, OnGenieEvolution);
        Register(MSGS2C_PET_EVOUNLOCK.CMD, OnGenieEvoUnlock);
        Register(MSGS2C_PET_CHANGE_EVO.CMD, OnGenieChangeEvo);
        Register(MSGS2C_ELDER_POTENLEVELUP.CMD, OnElderPotenLevelUp);
        Register(MSGS2C_QUERYREWARDQUESTDETAIL.CMD, OnRewardQuestDetail);
        Register(MSGS2C_REFRESHSTARREWARDQUEST.CMD, OnRewardQuestStar);
        Register(MSGS2C_QSHELLOUTREWARDQUEST.CMD, OnRewardQuestShellOut);
        Register(MSGS2C_ACHIEVEREWARDQUEST.CMD, OnRewardQuestAchieve);
        Register(MSGS2C_BOSS_DEATHLOG.CMD, OnBossDeathLog);
        Register(MSGS2C_BOSS_STATUS.CMD, OnBossStatus);
        Register(MSGS2C_SETINTREST.CMD, OnBossInterest);
        Register(MSGS2C_LEADERWAR_HURTINFO.CMD, OnLeaderWarHurtInfo);
        Register(MSGS2C_RELIVE_INFO.CMD, OnReliveInfo);
        Register(MSGS2C_SETKEY.CMD, OnSetKey);
        RegisterRoleAnswers();
        Register(MSGS2C_QUEST_UPDATE.CMD, OnQuestUpdate);
        Register(MSGS2C_CHANGEMAP.CMD, OnChangeMap);
        Register(MSGS2C_TEAM_INFO.CMD, OnTeamInfo);
        Register(MSGS2C_PRE_PRIVILEGEGOODS.CMD, OnPreGift);
        Register(MSGS2C_MISC_NEWFUNC_ACHIEVE.CMD, OnNewFunction);
        Register(MSGS2C_SETOFFLINEAF.CMD, OnOffLineSetting);
        Register(MSGS2C_QUESTIFAGREED2JOINTEAM.CMD, OnTeamInvite);
        Register(MSGS2C_FAMILY_REDPACKET_RESULT.CMD, OnRedPacketResult);
        Register(MSGS2C_EQUIP.CMD, OnEquip);
        Register(MSGS2C_UNEQUIP.CMD, OnUnEquip);
        Register(MSGS2C_UPGRADEINFO.CMD, OnUpgradeInfo);
        Register(MSGS2C_ENCHANT_OPT.CMD, OnEnchant);
        Register(MSGS2C_SUIT_RECAST.CMD, OnSuitRecast);
        Register(MSGS2C_FAMILY_REDPACKET.CMD, OnRedPacket);
        Register(MSGS2C_RETRIEVE_INFO.CMD, OnRetrieveInfo);
        Register(MSGS2C_FAMILY_UPGRADESKILL.CMD, OnTradeSkillUp);
        Register(MSGS2C_FAMILY_VITALITYREWARD.CMD, OnTradeVitalityReward);
        Register(MSGS2C_NEWFVF_APPOINT.CMD, OnTradeWarAppoint);
        Register(MSGS2C_NRELATION_INVITEBIND.CMD, OnInviteBind);
        Register(MSGS2C_NRELATION_INVITEREWARD.CMD, OnInviteReward);
        Register(MSGS2C_NRELATION_BEINVITEREWARD.CMD, OnBeInviteReward);
    }

    /// <summary>
    /// Sets the handler of a command, replacing the one it had.
    /// </summary>
    public void Register(ushort cmd, Action<CmdInfo> handler)
    {
        handlers[cmd] = handler;
    }

    public NetClient GetLoginNet()
    {
        return loginNet;
    }

    public NetClient GetGameNet()
    {
        return gameNet;
    }

    void Update()
    {
        Dispatch(loginNet);
        Dispatch(gameNet);
    }

    /// <summary>
    /// Hands every body the connection has received to its command's handler, in the order
    /// received. A handler that throws is logged and the next body still runs.
    /// </summary>
    private void Dispatch(NetClient net)
    {
        byte[] body;
        while ((body = net.Receive()) != null)
        {
            CmdInfo info = new CmdInfo(body);
            Action<CmdInfo> handler;
            if (!handlers.TryGetValue(info.cmd, out handler))
            {
                if (LOG.LogError)
                    Debug.LogError("no handler for command " + info.cmd + " subtype " + info.msgtype);
                continue;
            }
            try
            {
                handler(info);
            }
            catch (Exception e)
            {
                if (LOG.LogError)
                    Debug.LogError("command " + info.cmd + " subtype " + info.msgtype + ": " + e);
            }
        }
    }

    /// <summary>
    /// Serializes a new T and sends it to the game server.
    /// </summary>
    public void SendMsg<T>() where T : MsgBase, new()
    {
        SendMsg(new T());
    }

    /// <summary>
    /// Serializes msg and sends it to the game server.
    /// </summary>
    public void SendMsg<T>(T msg) where T : MsgBase
    {
        gameNet.Send(MySerializer.Serialize(msg));
    }

    #region 登录
    /// <summary>
    /// Connects the login server, then does next. When it cannot be reached, the wait screen
    /// goes and the player is told.
    /// </summary>
    public void LS_Socket(string ip, int port, ESocketNext next)
    {
        if (!loginNet.Connect(ip, port))
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, StrNoServer);
            return;
        }
        switch (next)
        {
            case ESocketNext._Login:
                SDKManager.sdk.LS_SendLoginMsg(LoginInfo.UserID, LoginInfo.PassWord, LoginInfo.SDKUserID);
                break;
            case ESocketNext._Register:
                UIRegister.SendRegister();
                break;
        }
    }

    /// <summary>
    /// Signs in with an account name and password on the login server of that address kind,
    /// connecting it first when needed (as SDKManager.LS_login, with the SDK user id kept).
    /// </summary>
    public void LS_login(string name, string password, APPNetType type)
    {
        LoginInfo.UserID = name;
        LoginInfo.PassWord = password;
        LoginInfo.ConnetType = (int)type;
        if (loginNet.IsConnect())
        {
            SDKManager.sdk.LS_SendLoginMsg(name, password, LoginInfo.SDKUserID);
            return;
        }
        AppNetInfo net = LoginServer(type);
        if (net != null)
            LS_Socket(net.Ip, net.Port, ESocketNext._Login);
    }

    /// <summary>
    /// Registers an account on the login server of that address kind, connecting it first when
    /// needed: UIRegister.SendRegister sends the name and password its Register kept. On success
    /// the account signs in (OnRegisterReturn).
    /// </summary>
    public void LS_Register(string name, string password, APPNetType type)
    {
        LoginInfo.UserID = name;
        LoginInfo.PassWord = password;
        LoginInfo.ConnetType = (int)type;
        if (loginNet.IsConnect())
        {
            UIRegister.SendRegister();
            return;
        }
        AppNetInfo net = LoginServer(type);
        if (net != null)
            LS_Socket(net.Ip, net.Port, ESocketNext._Register);
    }

    /// <summary>
    /// The app config's login server address of that kind; null (and the player told) when the
    /// app config has not been read.
    /// </summary>
    private AppNetInfo LoginServer(APPNetType type)
    {
        if (DataManager.AppConfig == null)
        {
            if (LOG.LogError)
                Debug.LogError("no app config: no login server address");
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, StrNoServer);
            return null;
        }
        return type == APPNetType.Real ? DataManager.AppConfig.OuterNet : DataManager.AppConfig.LocalNet;
    }

    /// <summary>
    /// Asks the login server for the chosen game server.
    /// </summary>
    public void SendSelectServerQuestCmd(SelectServerQuestCmd cmd)
    {
        loginNet.SendNoCRC(MySerializer.Serialize(cmd));
    }

    /// <summary>
    /// Tells the player why the way in stopped: the text of the result code.
    /// </summary>
    private void ShowLoginResult(int result)
    {
        if (LOG.Log)
            Debug.Log("login result " + (ELoginResult)result);
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, StrLoginResult + result);
    }

    private void OnLoginReturn(CmdInfo cmd)
    {
        UserLoginReturnCmd msg = MySerializer.Deserialize<UserLoginReturnCmd>(cmd.body);
        if (msg.nResult != (int)ELoginResult.Success)
        {
            LoginState.SetState(ELoginState.LS_None);
            ShowLoginResult(msg.nResult);
            return;
        }
        LoginInfo.Accid = msg.accid;
        // An account of the game's own signs in here, not through a platform SDK: the account
        // the login server took is the current one.
        if (SDKManager.CurLoginAcc == null || SDKManager.CurLoginAcc.sdkUsername != LoginInfo.UserID)
        {
            SDKManager.CurLoginAcc = new LoginResult { isSuc = true, sdkUsername = LoginInfo.UserID, sdkUserID = msg.accid.ToString(), token = LoginInfo.PassWord };
        }
    }

    private void OnRegisterReturn(CmdInfo cmd)
    {
        UserRegisterReturnCmd msg = MySerializer.Deserialize<UserRegisterReturnCmd>(cmd.body);
        if (msg.nResult != (int)ELoginResult.Success)
        {
            ShowLoginResult(msg.nResult);
            return;
        }
        UIRegister.Sucess();
    }

    /// <summary>
    /// Keeps the server list (LoginInfo.ServerList) and shows the server choice.
    /// </summary>
    private void OnServerList(CmdInfo cmd)
    {
        ServerListCmd msg = MySerializer.Deserialize<ServerListCmd>(cmd.body);
        LoginInfo.ServerList.Clear();
        for (int i = 0; i < msg.data.Length; i++)
        {
            ServerInfo info = msg.data[i];
            List<ServerInfo> group;
            if (!LoginInfo.ServerList.TryGetValue(info.zoneindex, out group))
            {
                group = new List<ServerInfo>();
                LoginInfo.ServerList.Add(info.zoneindex, group);
            }
            group.Add(info);
        }
        LoginInfo.LastServerID = msg.lastzoneid;
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        UnitySingleton<UIManager>.Instance.GetUILoginCtrl().ShowServerList();
    }

    /// <summary>
    /// Connects the game server the login server named and signs in to it with the key it gave.
    /// The login server's connection is done with then.
    /// </summary>
    private void OnSelectServerReturn(CmdInfo cmd)
    {
        SelectServerReturnCmd msg = MySerializer.Deserialize<SelectServerReturnCmd>(cmd.body);
        if (msg.nResult != (int)ELoginResult.Success)
        {
            ShowLoginResult(msg.nResult);
            return;
        }
        loginNet.Close();
        if (!gameNet.Connect(msg.ip, msg.port))
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, StrNoServer);
            return;
        }
        UserLoginGameCmd login = new UserLoginGameCmd();
        login.accid = LoginInfo.Accid;
        login.loginkey = msg.loginkey;
        login.zoneid = msg.zoneid;
        gameNet.Send(MySerializer.Serialize(login));
    }

    /// <summary>
    /// Keeps the account's roles and enters the game with the first, the one the game server
    /// lists first.
    /// </summary>
    private void OnSelectUserInfoList(CmdInfo cmd)
    {
        SelectUserInfoListCmd msg = MySerializer.Deserialize<SelectUserInfoListCmd>(cmd.body);
        if (msg.nResult != (int)ELoginResult.Success)
        {
            gameNet.Close();
            ShowLoginResult(msg.nResult);
            return;
        }
        LoginInfo.RoleList.Clear();
        LoginInfo.RoleList.AddRange(msg.data);
        if (LoginInfo.RoleList.Count == 0)
        {
            ShowLoginResult((int)ELoginResult.NoRole);
            return;
        }
        if (LoginInfo.RoleList[0].ChangeName == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
            UIReName.openType = ReNameType.PlayerName;
            UIReName.checkID = LoginInfo.RoleList[0].CharID;
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIReName);
            return;
        }
        SelectUserCmd select = new SelectUserCmd();
        select.CharID = LoginInfo.RoleList[0].CharID;
        gameNet.Send(MySerializer.Serialize(select));
    }

    /// <summary>
    /// Makes the main player from the enter-game message and leaves the login window (and the
    /// rename window, when a new name was asked for first).
    /// </summary>
    private void OnEnterGame(CmdInfo cmd)
    {
        EnterGameCmd msg = MySerializer.Deserialize<EnterGameCmd>(cmd.body);
        if (msg.nResult != (int)ELoginResult.Success)
        {
            ShowLoginResult(msg.nResult);
            return;
        }
        Global.ServerTime = msg.servertime;
        PlayerManager players = UnitySingleton<PlayerManager>.Instance;
        if (players.MainPlayer != null)
            Destroy(players.MainPlayer.gameObject);
        GameObject obj = new GameObject(msg.name);
        obj.transform.parent = players.transform;
        Player player = obj.AddComponent<Player>();
        player.ID = msg.id;
        player.DisName = msg.name;
        player.byLevel = msg.level;
        player.byOccupation = msg.occupation;
        player.creatTime = msg.createtime;
        player.byGender = msg.gender;
        player.Hp = msg.hp;
        player.MaxHP = msg.maxhp;
        player.wMp = msg.mp;
        player.MaxMP = msg.maxmp;
        player.Exp = msg.exp;
        SetRoleState(player, msg);
        player.m_btCamp = msg.camp;
        players.MainPlayer = player;
        EnterGameData = msg;
        GameCurrency.SetMoney(msg.money);
        // The bags and the worn equipment go to the main player once it is the main player, so
        // their checks (full bag, auto sell) count it as such.
        if (HasData(msg.packet))
            player.DeserializePackeg(msg.packet, PackageTYPE.P_Normal);
        if (HasData(msg.equippacket))
            player.DeserializePackeg(msg.equippacket, PackageTYPE.P_Equip);
        if (HasData(msg.questpacket))
            player.DeserializePackeg(msg.questpacket, PackageTYPE.P_Quest);
        if (HasData(msg.equipment))
            player.DeserializeEquipment(msg.equipment);
        if (HasData(msg.storage))
            UnitySingleton<DataManager>.Instance.DeserializeStorage(msg.storage);
        if (HasData(msg.vitality))
            UnitySingleton<DataManager>.Instance.SetVitalityData(msg.vitality);
        player.SetGenie(msg);
        player.SetRunes(msg);
        player.SetElders(msg);
        player.SetScriptData(msg.scriptnames, msg.scriptvalues);
        UILottery.CheckLottery();
        UnitySingleton<QuestManager>.Instance.SetQuests(msg.quests);
        UnitySingleton<SceneManager>.Instance.EnterMap(msg.mapid, msg.mapline, (ServerSceneType)msg.scenetype);
        UnitySingleton<DataManager>.Instance.SetPlayerSkills(msg.skills);
        if (msg.hotkeys != null)
            System.Array.Copy(msg.hotkeys, player.HotKey, System.Math.Min(msg.hotkeys.Length, player.HotKey.Length));
        UnitySingleton<TradeManager>.Instance.SetMainTrade(msg);
        UnitySingleton<DataManager>.Instance.SetInvitation(msg);
        // The activities' reminders are set for the player now in the game.
        UnitySingleton<NotificationManager>.Instance.SetLocalNotificationByConfig();
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UILogin);
        UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIReName);
        UnitySingleton<ActiveManager>.Instance.StartCheck();
        UnitySingleton<SceneManager>.Instance.GoMapScene();
    }

    /// <summary>
    /// The character's state the enter-game message carries (fight properties, fashions,
    /// titles, medals, mount).
    /// </summary>
    private static void SetRoleState(Player player, EnterGameCmd msg)
    {
        if (msg.fightprops != null)
        {
            foreach (MyFightProperty pro in msg.fightprops)
                player.fightProperty[pro.ID] = pro.Value;
        }
        if (msg.fashions != null)
            player.myFashions.AddRange(msg.fashions);
        player.m_DefaultFashionIndex = msg.defaultfashion;
        if (msg.titles != null)
        {
            foreach (MyTitleInfo title in msg.titles)
                player.activationTitleList[title.TitleID] = title.endTime;
        }
        player.TitleID = msg.titleid;
        if (msg.medals != null)
        {
            foreach (MyMedalInfo medal in msg.medals)
            {
                player.activateMedalLv[medal.MedalID] = medal.Lv;
                player.activateMedalExp[medal.MedalID] = medal.Exp;
            }
        }
        player.myRideLevel = msg.ridelevel;
        player.myRideExp = msg.rideexp;
        player.myRideUseRank = msg.riderank;
    }

    /// <summary>
    /// Whether the server sent that data blob; one it left out is not read.
    /// </summary>
    private static bool HasData(byte[] data)
    {
        return data != null && data.Length > 0;
    }
    #endregion

    /// <summary>
    /// Closes the connections as the game quits.
    /// </summary>
    public void Quit()
    {
        loginNet.Close();
        gameNet.Close();
    }
}
