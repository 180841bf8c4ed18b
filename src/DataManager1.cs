using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DataManager's start: the string table and the app config.
/// </summary>
public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    const string K_AppConfig = "K_AppConfig";

    public static XMLAppConfig AppConfig = null;
    /// <summary>
    /// Set when a load of the app config fails; UICheckData clears it when it handles the failure.
    /// </summary>
    public static bool bAppConfigFailed = false;
    /// <summary>
    /// Set once the app config has been asked of its address again after the first failure; a
    /// failure after that falls back to the last saved config.
    /// </summary>
    public static bool ReadAppConfigNormalAddress = false;

    public Dictionary<int, string> LanguageData = new Dictionary<int, string>();

    /// <summary>
    /// The products that can be bought; empty until a recharge table is loaded.
    /// </summary>
    public RechargeConfig rechargeConfig = new RechargeConfig();

    public bool Init()
    {
        return true;
    }

    /// <summary>
    /// Reminds the player of timed activities when their states change. The reminder's view and
    /// data are not in this build, so there is no reminder to give.
    /// </summary>
    public void GetTimeActInfoRemind()
    {
    }

    /// <summary>
    /// Loads what the start needs first: the string table, then the app config.
    /// </summary>
    public void LoadFirst()
    {
        LoadStringTable();
        StartCoroutine(_LoadAppConfig(0, BaseData.URLAppConfig));
    }

    void LoadStringTable()
    {
        string lang = string.IsNullOrEmpty(BaseData.Language) ? "cn" : BaseData.Language;
        StringTable table = MyXML.LoadXml<StringTable>(Application.streamingAssetsPath + "/String_" + lang + ".xml", true);
        if (table == null)
        {
            if (LOG.LogError)
                Debug.LogError("string table missing: " + lang);
            return;
        }
        LanguageData.Clear();
        for (int i = 0; i < table.Items.Count; i++)
            LanguageData[table.Items[i].ID] = table.Items[i].Text;
    }

    /// <summary>
    /// Asks for the app config again after delay seconds, at the backup address when BaseConfig
    /// names one.
    /// </summary>
    public void LoadAppConfig(float delay)
    {
        ReadAppConfigNormalAddress = true;
        string url = string.IsNullOrEmpty(BaseData.URLAppBackConfig) ? BaseData.URLAppConfig : BaseData.URLAppBackConfig;
        StartCoroutine(_LoadAppConfig(delay, url));
    }

    IEnumerator _LoadAppConfig(float delay, string url)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        WWW www = new WWW(Helper.GetNoCacheURL(url));
        yield return www;
        XMLAppConfig config = null;
        if (www.error == null)
        {
            try
            {
                config = MyXML.LoadData<XMLAppConfig>(www.text);
            }
            catch (System.Exception e)
            {
                if (LOG.LogError)
                    Debug.LogError(e);
            }
        }
        else if (LOG.LogError)
        {
            Debug.LogError("app config: " + www.error + " url:" + url);
        }
        if (config == null)
        {
            bAppConfigFailed = true;
            yield break;
        }
        AppConfig = config;
        LocalSetting.SetString(K_AppConfig, www.text);
    }

    /// <summary>
    /// Takes the app config saved by the last successful load; false when none was saved.
    /// </summary>
    public bool ReadMyLastLocalAppconfig()
    {
        string text = LocalSetting.GetString(K_AppConfig);
        if (string.IsNullOrEmpty(text))
            return false;
        AppConfig = MyXML.LoadData<XMLAppConfig>(text);
        return AppConfig != null;
    }

    public string GetString(int id)
    {
        string text;
        if (LanguageData.TryGetValue(id, out text))
            return text;
        if (LOG.LogError)
            Debug.LogError("Not find this id string " + id);
        return string.Empty;
    }

    /// <summary>
    /// The ids from first to last that the string table holds.
    /// </summary>
    public List<int> GetStringListByID(int first, int last)
    {
        List<int> ids = new List<int>();
        for (int id = first; id <= last; id++)
        {
            if (LanguageData.ContainsKey(id))
                ids.Add(id);
        }
        return ids;
    }

    /// <summary>
    /// The store id (productName) of the recharge product that gives that many gems; empty when
    /// none does.
    /// </summary>
    public string GetProductNameByGem(int gemNum)
    {
        for (int i = 0; i < rechargeConfig.qualityList.Count; i++)
        {
            if (rechargeConfig.qualityList[i].GemNum == gemNum)
                return rechargeConfig.qualityList[i].productName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Whether that function module (EFunctionModuleID) is open: the app config does not close
    /// it. When it is closed and bShowTip is set, the player is told so.
    /// </summary>
    public bool FunctionCanUse(int functionID, bool bShowTip = true)
    {
        bool canUse = AppConfig != null && AppConfig.FunctionCanUse(functionID);
        if (!canUse && bShowTip)
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, GetString(StrFunctionClosed));
        return canUse;
    }

    const int StrFunctionClosed = 100900;

    /// <summary>
    /// The day the cumulative recharge activity ends, from the server; 0 when none runs.
    /// </summary>
    public int nCumuRechargeEndDay;

    /// <summary>
    /// The state of each battle resource point by its id: 0 neutral, 1 red, 2 blue.
    /// </summary>
    public Dictionary<int, int> battleResState = new Dictionary<int, int>();

    /// <summary>
    /// The resource points of the battle maps; empty until a battle table is loaded.
    /// </summary>
    public List<BattleResourceInfo> battleResList = new List<BattleResourceInfo>();

    /// <summary>
    /// The resource points of that battle map; null when it has none.
    /// </summary>
    public BattleResourceInfo GetBattleResInfo(int mapID)
    {
        return battleResList.Find(b => b.MapID == mapID);
    }

    /// <summary>
    /// 1 when the room (copy) the player is in lets the big map open, else 0.
    /// </summary>
    public int RoombOpenMap;

    public int GetRoombOpenMap()
    {
        return RoombOpenMap;
    }

    /// <summary>
    /// The activity room the player is in; null when none.
    /// </summary>
    public AcCopyInfo MyActiveRoom;

    public AcCopyInfo GetMyActiveRoomInfo()
    {
        return MyActiveRoom;
    }

    /// <summary>
    /// Sends the main player to the roles of the room it is in. The room's path-finding is not in
    /// this build, so there is nowhere to go.
    /// </summary>
    public void RoomFindRole(bool bAuto = false)
    {
    }

    /// <summary>
    /// The awakening stages of the occupations; empty until an awakening table is loaded.
    /// </summary>
    public List<OccstageupStageInfo> awakeStageList = new List<OccstageupStageInfo>();

    /// <summary>
    /// That awakening stage; null when the table has none.
    /// </summary>
    public OccstageupStageInfo GetAwakeStepInfo(int stage)
    {
        return awakeStageList.Find(a => a.Stage == stage);
    }

    /// <summary>
    /// The last awakening stage the table holds; 0 when it holds none.
    /// </summary>
    public int GetMaxAwakeStage()
    {
        int max = 0;
        for (int i = 0; i < awakeStageList.Count; i++)
        {
            if (awakeStageList[i].Stage > max)
                max = awakeStageList[i].Stage;
        }
        return max;
    }


    /// <summary>
    /// FunctionCanUse for a function id held as uint.
    /// </summary>
    public bool FunctionCanUse(uint functionID, bool bShowTip = true)
    {
        return FunctionCanUse((int)functionID, bShowTip);
    }

    /// <summary>
    /// What the player is queued for, and how far the queue has come.
    /// </summary>
    public GameMatchType matchType = GameMatchType.MatchType_None;
    public MatchState matchState = MatchState.MatchState_None;

    /// <summary>
    /// The roles asking to be the player's friend, waiting for the player's answer.
    /// </summary>
    public List<UIChatRoleInfo> friendcensorList = new List<UIChatRoleInfo>();

    /// <summary>
    /// The skills the main player has learned, by skill id.
    /// </summary>
    public Dictionary<int, SkillOne> mianPlayerSkillIndex = new Dictionary<int, SkillOne>();

    /// <summary>
    /// The skill of that id in the skill table; null when it has none. The skill table is not in
    /// this build, so there is none.
    /// </summary>
    public SkillOne GetSkillByID(int skillID)
    {
        return null;
    }

    /// <summary>
    /// Turns the main player to the next target around it (bManual: the player asked for it).
    /// Targets and the fight are not in this build, so there is no target to turn to.
    /// </summary>
    public void ChangeToNextTarget(bool bManual)
    {
    }

    /// <summary>
    /// The kinds of things the player can do now (the guide tip's list), as the checks find them.
    /// </summary>
    HashSet<int> canDoThings = new HashSet<int>();

    /// <summary>
    /// Whether there is anything the player can do now.
    /// </summary>
    public bool NowHaveSomthingCanDo()
    {
        return canDoThings.Count > 0;
    }

    /// <summary>
    /// The id of the trade occupation activity of that map; 0 when it has none. The trade
    /// occupation table is not in this build, so no map has one.
    /// </summary>
    public int GetTradeOccupiedActiveIDInfoByID(int mapID)
    {
        return 0;
    }

    Dictionary<int, int> roleExp;

    /// <summary>
    /// The experience each level takes to reach, by level, from StreamingAssets/RoleExp.xml, read
    /// on first use.
    /// </summary>
    public Dictionary<int, int> RoleExp
    {
        get
        {
            if (roleExp == null)
            {
                roleExp = new Dictionary<int, int>();
                RoleExpTable table = MyXML.LoadXml<RoleExpTable>(Application.streamingAssetsPath + "/RoleExp.xml", true);
                if (table == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("role exp table missing");
                }
                else
                {
                    for (int i = 0; i < table.Items.Count; i++)
                        roleExp[table.Items[i].Level] = table.Items[i].Exp;
                }
            }
            return roleExp;
        }
    }

    /// <summary>
    /// The challenge room the player is in, from the room's messages: the grade it is at now (1 =
    /// D to 5 = S, 0 out of a room), the wave it is on and its number of waves.
    /// </summary>
    public int CurChallRoomStage;
    public int CurChallRoomBatch;
    public int CurChallRoomSum;

    /// <summary>
    /// When each grade of the challenge room ends (server seconds), by grade.
    /// </summary>
    public Dictionary<int, uint> ChallRoomStageTime = new Dictionary<int, uint>();

    /// <summary>
    /// When that grade of the challenge room ends (server seconds); 0 when it does not end.
    /// </summary>
    public uint GetCurrStageTime(int stage)
    {
        uint time;
        ChallRoomStageTime.TryGetValue(stage, out time);
        return time;
    }

    /// <summary>
    /// The room's target the player is led to (RoomFindRole): its name and count.
    /// </summary>
    public string roomTargetStr = string.Empty;
    public int roomTargetNum;

    /// <summary>
    /// The rooms' names, by room index; empty until the room table is loaded.
    /// </summary>
    public Dictionary<int, string> roomNames = new Dictionary<int, string>();

    /// <summary>
    /// The name of the room of that index; empty when the table has none.
    /// </summary>
    public string GetRoomNameByRoomIndex(int roomIndex)
    {
        string name;
        return roomNames.TryGetValue(roomIndex, out name) ? name : string.Empty;
    }

    /// <summary>
    /// The elder table; empty until the table is loaded.
    /// </summary>
    public List<ElderInfo> elderList = new List<ElderInfo>();

    /// <summary>
    /// The elder of that id; null when the table has none.
    /// </summary>
    public ElderInfo GetElderByEID(uint elderID)
    {
        return elderList.Find(e => e.ElderID == elderID);
    }

    /// <summary>
    /// The models' asset names, by model id; empty until the model table is loaded.
    /// </summary>
    public Dictionary<int, string> modelNames = new Dictionary<int, string>();

    /// <summary>
    /// The asset name of the model of that id; empty when the table has none.
    /// </summary>
    public string GetModelName(int modelID)
    {
        string name;
        return modelNames.TryGetValue(modelID, out name) ? name : string.Empty;
    }

    /// <summary>
    /// The escort carriage table; empty until the table is loaded.
    /// </summary>
    public CarriageConfig carriageConfig = new CarriageConfig();


    MiscConfig _miscConfig;

    /// <summary>
    /// The game's other settings, from StreamingAssets/MiscConfig.xml, read on first use.
    /// </summary>
    public MiscConfig miscConfig
    {
        get
        {
            if (_miscConfig == null)
            {
                _miscConfig = MyXML.LoadXml<MiscConfig>(Application.streamingAssetsPath + "/MiscConfig.xml", true);
                if (_miscConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("misc config missing");
                    _miscConfig = ScriptableObject.CreateInstance<MiscConfig>();
                }
            }
            return _miscConfig;
        }
    }

    /// <summary>
    /// The copy room the player entered last (MSGS2C_COPYROOM_INFO): its index, and 1 when it was
    /// the first entry.
    /// </summary>
    public int PlayerRoomIndex;
    public byte PlayerRoomIsFirst;

    /// <summary>
    /// The event log, newest first.
    /// </summary>
    public List<stEventLog> EventLogList = new List<stEventLog>();

    /// <summary>
    /// The military ranks (rank titles) the server last sent.
    /// </summary>
    public List<stRankTitle> rankTitleList = new List<stRankTitle>();

    /// <summary>
    /// The days since the server opened, from the server.
    /// </summary>
    public int nStartServerDay;

    /// <summary>
    /// The level fund's status the server last sent; null before any.
    /// </summary>
    public Google.ProtocolBuffers.MSGS2C_MISC_LVFUND_STATUS serverGrandInfo;

    /// <summary>
    /// Whether the player bought the level fund, and the gems it cost.
    /// </summary>
    public bool grandFundBought;
    public int grandFundCost;

    /// <summary>
    /// The level fund's rewards taken: the gems taken, by level.
    /// </summary>
    public Dictionary<int, int> grandFundGot = new Dictionary<int, int>();

    /// <summary>
    /// The level fund was bought for that many gems.
    /// </summary>
    public void GrandFundBuy(int gemCost)
    {
        grandFundBought = true;
        grandFundCost = gemCost;
    }

    /// <summary>
    /// The level fund's reward of that level was taken: that many gems.
    /// </summary>
    public void GrandFundIsGet(int level, int gem)
    {
        grandFundGot[level] = gem;
    }
}
