using UnityEngine;

/// <summary>
/// TradeManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TradeManager : UnitySingleton<TradeManager>
{
    /// <summary>
    /// Shows the tip that the trade war has started. The trade war, its config and its tip are not
    /// in this build, so there is no tip to show.
    /// </summary>
    public void ShowTradeWarStartTip()
    {
    }

    /// <summary>
    /// Set while the trade (guild) side has something new for the player.
    /// </summary>
    public static bool RedTip = false;

    /// <summary>
    /// The trade (family) table; empty until the table is loaded.
    /// </summary>
    public TradeConfig tradeConfig = new TradeConfig();

    /// <summary>
    /// The trade (family) name of each player the game has been told of, by player id.
    /// </summary>
    public System.Collections.Generic.Dictionary<uint, string> tradeNames = new System.Collections.Generic.Dictionary<uint, string>();

    /// <summary>
    /// The trade name of that player; empty when the player is in none the game knows of.
    /// </summary>
    public string GetTradeNameByPlayerID(uint playerID)
    {
        string name;
        return tradeNames.TryGetValue(playerID, out name) ? name : string.Empty;
    }

    /// <summary>
    /// Reads the trade table from StreamingAssets/TradeConfig.xml.
    /// </summary>
    void Awake()
    {
        TradeConfig table = MyXML.LoadXml<TradeConfig>(Application.streamingAssetsPath + "/TradeConfig.xml", true);
        if (table != null)
            tradeConfig = table;
        else if (LOG.LogError)
            Debug.LogError("trade config missing");
    }

    /// <summary>
    /// The player's trade (guild) id, 0 while in none, and the player's job in it, as the server
    /// tells them.
    /// </summary>
    public uint mainTradeID;
    public int mainTradeJob;

    public uint GetMainTradeID()
    {
        return mainTradeID;
    }

    /// <summary>
    /// The trade's members, its war officers, and the last war's fighters and teams, as the server
    /// tells them.
    /// </summary>
    public System.Collections.Generic.List<TradeMemberInfo> members = new System.Collections.Generic.List<TradeMemberInfo>();
    public System.Collections.Generic.List<TradeWarOffcialInfo> warOfficials = new System.Collections.Generic.List<TradeWarOffcialInfo>();
    public System.Collections.Generic.List<TradeBattleMInfo> warFighters = new System.Collections.Generic.List<TradeBattleMInfo>();
    public System.Collections.Generic.List<TradeWarTeamInfo> warTeams = new System.Collections.Generic.List<TradeWarTeamInfo>();

    /// <summary>
    /// The officer in that office; null when it is vacant.
    /// </summary>
    public TradeWarOffcialInfo GetWarOfficial(int pos)
    {
        return warOfficials.Find(o => o.ucPos == pos && o.nRoleID != 0);
    }

    /// <summary>
    /// Takes the player's trade as the enter-game message tells it (EnterGameCmd's family
    /// fields): id and job, skill levels, activity, members and war; the strongholds' states go
    /// to DataManager.battleResState.
    /// </summary>
    public void SetMainTrade(EnterGameCmd msg)
    {
        mainTradeID = msg.familyid;
        mainTradeJob = msg.familyjob;
        tradeSkillLevels.Clear();
        for (int i = 0; msg.familyskills != null && i < msg.familyskills.Length && i < msg.familyskilllvs.Length; i++)
            tradeSkillLevels[msg.familyskills[i]] = msg.familyskilllvs[i];
        CurGameVitality = msg.familyvitality;
        vitalityStageStates.Clear();
        for (int i = 0; msg.familystages != null && i < msg.familystages.Length && i < msg.familystagestates.Length; i++)
            vitalityStageStates[msg.familystages[i]] = msg.familystagestates[i];
        members = new System.Collections.Generic.List<TradeMemberInfo>(msg.familymembers ?? new TradeMemberInfo[0]);
        warOfficials = new System.Collections.Generic.List<TradeWarOffcialInfo>(msg.familyofficials ?? new TradeWarOffcialInfo[0]);
        warFighters = new System.Collections.Generic.List<TradeBattleMInfo>(msg.familybattle ?? new TradeBattleMInfo[0]);
        warTeams = new System.Collections.Generic.List<TradeWarTeamInfo>(msg.familywarteams ?? new TradeWarTeamInfo[0]);
        System.Collections.Generic.Dictionary<int, int> states = UnitySingleton<DataManager>.Instance.battleResState;
        states.Clear();
        for (int i = 0; msg.battleres != null && i < msg.battleres.Length && i < msg.battleresstates.Length; i++)
            states[msg.battleres[i]] = msg.battleresstates[i];
    }

    public int GetMianTradeJob()
    {
        return mainTradeJob;
    }

    /// <summary>
    /// The level of each trade skill, by skill id, as the server tells it.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> tradeSkillLevels = new System.Collections.Generic.Dictionary<int, int>();

    /// <summary>
    /// The level of that trade skill as the server told it; 0 when it told none.
    /// </summary>
    public int GetTradeLevelInServer(int skillID)
    {
        int lv;
        tradeSkillLevels.TryGetValue(skillID, out lv);
        return lv;
    }

    /// <summary>
    /// The trade skill of that id in the table; null when it has none.
    /// </summary>
    public TradeSkillInfo GetTradeSkillByID(int skillID)
    {
        return tradeConfig.tradeSkillList.SkillList.Find(s => s.Skillid == skillID);
    }

    /// <summary>
    /// The trade contribution that raising that skill to level lv costs; 0 when the table has no
    /// such skill or level (past the top level).
    /// </summary>
    public uint GetTradeSkillCost(int skillID, int lv)
    {
        TradeSkillInfo info = GetTradeSkillByID(skillID);
        if (info == null)
            return 0;
        TradeSkillLevel level = info.Levels.Find(l => l.Lv == lv);
        return level == null ? 0 : level.Cost;
    }

    /// <summary>
    /// The bonus (percent) a trade skill of level lv gives; 0 when the table has none for it.
    /// </summary>
    public int GetSkillPro(int lv)
    {
        TradeSkillPro pro = tradeConfig.tradeSkillList.ProList.Find(p => p.Lv == lv);
        return pro == null ? 0 : pro.Pro;
    }

    /// <summary>
    /// The base value of the property that trade skill raises; 0 when the table has no such
    /// skill.
    /// </summary>
    public int GetTradeSkillBasePro(int skillID)
    {
        TradeSkillInfo info = GetTradeSkillByID(skillID);
        return info == null ? 0 : info.BasePro;
    }

    /// <summary>
    /// Asks the server for the trade skills' levels. That request (its message) is not in this
    /// build, so the levels stay as the server last told them.
    /// </summary>
    public void TryToSendTradeSkillQuest()
    {
    }

    /// <summary>
    /// The own-guild screen's red dots: a trade skill can be raised (SkillRedTip), the trade boss
    /// (HaveBossTip), a building can be upgraded (CheckTradeBuildUp), requests wait for approval
    /// (CheckTradeCencer) and the trade war (TradeWarTip). The Check* calls set them.
    /// </summary>
    public static bool SkillRedTip;
    public static bool HaveBossTip;
    public static bool CheckTradeBuildUp;
    public static bool CheckTradeCencer;
    public static bool TradeWarTip;

    /// <summary>
    /// Sets SkillRedTip: some trade skill below its top level whose next level the player's trade
    /// contribution pays for.
    /// </summary>
    public static void CheckTradeSkill()
    {
        SkillRedTip = false;
        TradeManager tm = Instance;
        foreach (TradeSkillInfo info in tm.tradeConfig.tradeSkillList.SkillList)
        {
            int lv = tm.GetTradeLevelInServer(info.Skillid);
            if (lv >= info.MaxLevel)
                continue;
            uint cost = tm.GetTradeSkillCost(info.Skillid, lv + 1);
            if (cost > 0 && GameCurrency.GetCurrencyEnough(EMoneyList.EML_FAMILYCONT, (int)cost))
            {
                SkillRedTip = true;
                return;
            }
        }
    }

    /// <summary>
    /// Sets HaveBossTip from the trade boss's state. The trade boss (its data and messages) is
    /// not in this build, so the flag stays as set.
    /// </summary>
    public static void CheckTradeBossTip()
    {
    }

    /// <summary>
    /// Sets CheckTradeBuildUp from the trade buildings' levels. The buildings (their data and
    /// messages) are not in this build, so the flag stays as set.
    /// </summary>
    public static void CheckTradeBuildCanUp()
    {
    }

    /// <summary>
    /// Sets CheckTradeCencer from the requests to join. The requests (their data and messages)
    /// are not in this build, so the flag stays as set.
    /// </summary>
    public static void CheckTradeHaveCenser()
    {
    }

    /// <summary>
    /// Runs every check, then sets RedTip (the main screen's trade button) when any of the
    /// own-guild screen's dots shows: buildings (with the day reward not yet taken), approval or
    /// war.
    /// </summary>
    public static void CheckAllTip()
    {
        CheckTradeSkill();
        CheckTradeBossTip();
        CheckTradeBuildCanUp();
        CheckTradeHaveCenser();
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        bool dayReward = player != null && player.GetIntData("familydayrewardstate") == 0;
        RedTip = CheckTradeBuildUp || HaveBossTip || SkillRedTip || dayReward || CheckTradeCencer || TradeWarTip;
    }

    /// <summary>
    /// The trade's daily activity goals and reward stages, and the most points a day gives, from
    /// the trade table.
    /// </summary>
    public System.Collections.Generic.List<VitalityInfo> vitalityConfig
    {
        get { return tradeConfig.vitalitys; }
    }

    public System.Collections.Generic.List<VitalityStageInfo> vitalityStage
    {
        get { return tradeConfig.vstage.stages; }
    }

    public int CurGameMaxVitality
    {
        get { return tradeConfig.vstage.MaxGoal; }
    }

    /// <summary>
    /// The trade's activity points today and the state of each reward stage by its index (0: can
    /// be claimed, 1: claimed), as the server tells them.
    /// </summary>
    public int CurGameVitality;
    public System.Collections.Generic.Dictionary<int, int> vitalityStageStates = new System.Collections.Generic.Dictionary<int, int>();

    /// <summary>
    /// The state of that reward stage; -1 when the server told none.
    /// </summary>
    public int GetVitalityStageState(int index)
    {
        int state;
        return vitalityStageStates.TryGetValue(index, out state) ? state : -1;
    }

    /// <summary>
    /// The player's progress on the goal of that script index: the day's vitality
    /// (DataManager.GetMyDayActiveInfo).
    /// </summary>
    public MyDayActiveInfo GetMyDayActiveInfo(int index)
    {
        return UnitySingleton<DataManager>.Instance.GetMyDayActiveInfo(index);
    }

    /// <summary>
    /// The name of that trade job (TradeConfig.jobs); empty when the table has no such job.
    /// </summary>
    public string GetTradeJobName(int job)
    {
        TradeJobInfo info = tradeConfig.jobs.Find(j => j.Job == job);
        return info == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(info.NameID);
    }
}
