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
    /// The products that can be bought; empty until the recharge table is loaded.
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
    /// The activity copy rooms, by room index; empty until a room table is loaded.
    /// </summary>
    public Dictionary<int, AcCopyInfo> acCopyInfos = new Dictionary<int, AcCopyInfo>();

    /// <summary>
    /// The activity copy room of that index; null when the table has none.
    /// </summary>
    public AcCopyInfo GetAcCopyinfoByID(int roomIndex)
    {
        AcCopyInfo info;
        acCopyInfos.TryGetValue(roomIndex, out info);
        return info;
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
    /// The skill table, by skill id; empty until it is loaded.
    /// </summary>
    Dictionary<int, SkillOne> skillTable = new Dictionary<int, SkillOne>();

    void OnLoadSkill(UnityEngine.Object asset)
    {
        SkillConfig config = asset as SkillConfig;
        if (config == null)
            return;
        skillTable.Clear();
        for (int i = 0; i < config.skills.Count; i++)
            skillTable[config.skills[i].ID] = config.skills[i];
    }

    /// <summary>
    /// The skill of that id in the skill table; null when it has none.
    /// </summary>
    public SkillOne GetSkillByID(int skillID)
    {
        SkillOne skill;
        skillTable.TryGetValue(skillID, out skill);
        return skill;
    }

    /// <summary>
    /// The skills the main player has learned (the enter-game data): their skill table rows.
    /// </summary>
    public void SetPlayerSkills(uint[] skills)
    {
        mianPlayerSkillIndex.Clear();
        for (int i = 0; skills != null && i < skills.Length; i++)
        {
            SkillOne skill = GetSkillByID((int)skills[i]);
            if (skill != null)
                mianPlayerSkillIndex[skill.ID] = skill;
        }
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
    /// The kinds of things the guide tip lists.
    /// </summary>
    public enum CanDoThingType
    {
        /// <summary>
        /// Equipment can be upgraded or refined (UIEquipment.RedTip).
        /// </summary>
        eCdtEquip = 1,
    }

    /// <summary>
    /// Checks again whether the thing of that kind (CanDoThingType) can be done now, and lists it
    /// or takes it off the list.
    /// </summary>
    public void CheckOneThingCanDo(int type)
    {
        bool canDo = false;
        switch ((CanDoThingType)type)
        {
            case CanDoThingType.eCdtEquip:
                canDo = UIEquipment.RedTip;
                break;
        }
        if (canDo)
            canDoThings.Add(type);
        else
            canDoThings.Remove(type);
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

    void OnLoadElder(UnityEngine.Object asset)
    {
        ElderConfig config = asset as ElderConfig;
        if (config != null)
            elderList = config.elders;
    }

    /// <summary>
    /// Whether the main player meets every requirement to fight that elder's boss (its
    /// ElderCommandInfo rows: equipment at least as good as a goods, the weapon's or cuirass's
    /// upgrade level, the genie's level); false when the table has no such elder.
    /// </summary>
    public bool IsReachCommandFightPro(int elderID)
    {
        ElderInfo ei = GetElderByEID((uint)elderID);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (ei == null || player == null)
            return false;
        for (int i = 0; i < ei.commands.Count; i++)
        {
            ElderCommandInfo eci = ei.commands[i];
            bool bReach = false;
            switch (eci.Type)
            {
                case 13:
                    bReach = player.GetMyWeaponEquipIsUpgradeLevel(eci.myValue);
                    break;
                case 14:
                    bReach = player.GetMyArmorEquipIsUpgradeLevel(eci.myValue);
                    break;
                case 15:
                    bReach = player.GenieLevel >= eci.myValue;
                    break;
                default:
                    if (eci.Type < 13)
                    {
                        GoodsData goodD = UnitySingleton<GoodsManager>.Instance.GetGoods(eci.myValue);
                        Goods equip = goodD == null ? null : player.GetEquipment(goodD.EquipPos);
                        GoodsData equipG = equip == null ? null : UnitySingleton<GoodsManager>.Instance.GetGoods(equip.OrgName);
                        bReach = equipG != null && equipG.StepLv >= goodD.StepLv && equipG.Quality >= goodD.Quality;
                    }
                    break;
            }
            if (!bReach)
                return false;
        }
        return true;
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

    #region 数据表
    /// <summary>
    /// The bundle the config tables are in, one text asset (XML) each.
    /// </summary>
    const string K_TableBundle = "b.config.unity3d";

    void Awake()
    {
        AppState.AddListener(OnDataInitialize, EAppState._02_DataInitialize);
    }

    /// <summary>
    /// Once the data is current, reads the config tables and hands each to its reader.
    /// </summary>
    void OnDataInitialize(params object[] info)
    {
        // A listener left by a DataManager that is no longer the one in use does nothing.
        if (this != Instance)
            return;
        StartCoroutine(LoadTable<GoodsConfig>("goods", UnitySingleton<GoodsManager>.Instance.OnLoadGoods));
        StartCoroutine(LoadTable<QuestConfig>("quest", UnitySingleton<QuestManager>.Instance.OnLoadQuest));
        StartCoroutine(LoadTable<MapConfig>("map", UnitySingleton<SceneManager>.Instance.OnLoadMap));
        StartCoroutine(LoadTable<SkillConfig>("skill", OnLoadSkill));
        StartCoroutine(LoadTable<ActiveConfig>("active", UnitySingleton<ActiveManager>.Instance.OnActiveRead));
        StartCoroutine(LoadTable<XMLCompose>("compose", OnLoadCompose));
        StartCoroutine(LoadTable<GoodSpolish>("recast", OnGoodRecastRead));
        StartCoroutine(LoadTable<BuildingConfig>("building", OnLoadBuildingXml));
        StartCoroutine(LoadTable<XmlVitalityConfig>("vitality", OnVatalityRead));
        StartCoroutine(LoadTable<XMLEquipEffect>("equipeffect", OnLoadEquipEffect));
        StartCoroutine(LoadTable<InlayConfig>("inlay", OnLoadInlay));
        StartCoroutine(LoadTable<AddtionConfig>("addtion", OnLoadAddtion));
        StartCoroutine(LoadTable<TotemCon>("totem", OnLoadTotem));
        StartCoroutine(LoadTable<LotteryConfig>("lottery", OnLoadLottery));
        StartCoroutine(LoadTable<MedalConfig>("medal", OnLoadMedal));
        StartCoroutine(LoadTable<MonsterConfig>("monster", OnLoadMonster));
        StartCoroutine(LoadTable<RideConfig>("ride", OnLoadRide));
        StartCoroutine(LoadTable<NoGoodPriceConfig>("nogoodprice", OnLoadNoGoodPrice));
        StartCoroutine(LoadTable<XMLWingRefine>("wingrefine", OnLoadWingRefine));
        StartCoroutine(LoadTable<XMLEnchant>("enchant", OnLoadEnchant));
        StartCoroutine(LoadTable<PetConfig>("pet", OnLoadPet));
        StartCoroutine(LoadTable<ElderConfig>("elder", OnLoadElder));
        StartCoroutine(LoadTable<BossConfig>("boss", OnLoadBoss));
        StartCoroutine(LoadTable<OccStageConfig>("occstage", OnLoadOccStage));
        StartCoroutine(LoadTable<NewFunctionConfig>("newfunction", OnLoadNewFunction));
        StartCoroutine(LoadTable<LegendConfig>("legend", OnLoadLegend));
        StartCoroutine(LoadTable<LinkConfig>("link", OnLoadLink));
        StartCoroutine(LoadTable<RechargeConfig>("recharge", table => rechargeConfig = (RechargeConfig)table));
        StartCoroutine(LoadTable<NotificationConfig>("notification", UnitySingleton<NotificationManager>.Instance.OnReadNotificationConfig));
    }

    /// <summary>
    /// Loads the table's text asset from the table bundle, reads it as XML into T and hands it
    /// to onRead. A table the bundle does not hold, or that does not read, is logged and skipped.
    /// </summary>
    IEnumerator LoadTable<T>(string assetName, System.Action<UnityEngine.Object> onRead) where T : UnityEngine.Object
    {
        TextAsset text = null;
        yield return StartCoroutine(AssetBundleManager.loader.Load(K_TableBundle, assetName, typeof(TextAsset), delegate (AssetBundleLoadAssetOperation request)
        {
            text = request.GetAsset<TextAsset>();
        }));
        if (text == null)
        {
            if (LOG.LogError)
                Debug.LogError("table missing: " + assetName);
            yield break;
        }
        T table = null;
        try
        {
            table = MyXML.LoadData<T>(text.text);
        }
        catch (System.Exception e)
        {
            if (LOG.LogError)
                Debug.LogError("table " + assetName + ": " + e);
        }
        if (table != null)
            onRead(table);
    }
    #endregion

    #region 合成表
    /// <summary>
    /// The string id of each compose window type's name, by type.
    /// </summary>
    static Dictionary<int, int> composeUI = new Dictionary<int, int>();
    /// <summary>
    /// The recipes by listid.
    /// </summary>
    static Dictionary<int, MyCompose> composes = new Dictionary<int, MyCompose>();
    /// <summary>
    /// The compose window's main types in first-seen order, and each one's sub types.
    /// </summary>
    static List<int> ui_type_list = new List<int>();
    static Dictionary<int, List<int>> ui_sub_type_list = new Dictionary<int, List<int>>();
    /// <summary>
    /// The goods each (main type &lt;&lt; 8 | sub type) lists.
    /// </summary>
    static Dictionary<int, List<int>> type_goods_list = new Dictionary<int, List<int>>();
    /// <summary>
    /// The recipe (listid) that makes each goods, and the recipe each raw material is for.
    /// </summary>
    static Dictionary<int, int> hc_target_id = new Dictionary<int, int>();
    static Dictionary<int, int> hc_rawid_id = new Dictionary<int, int>();

    /// <summary>
    /// The recipe of that goods: the one that makes it, else the one it is the raw material of;
    /// null when there is none.
    /// </summary>
    public static MyCompose GetMyComposeByGoods(int goodsindex)
    {
        int id;
        if (!hc_target_id.TryGetValue(goodsindex, out id))
            id = HC_GetRawid(goodsindex);
        MyCompose mc;
        composes.TryGetValue(id, out mc);
        return mc;
    }

    /// <summary>
    /// The compose window's main types, in the table's order.
    /// </summary>
    public static List<int> GetComposeUIList()
    {
        return ui_type_list;
    }

    /// <summary>
    /// The sub types of that main type; null for a type the table does not list.
    /// </summary>
    public static List<int> GetComposeUISubList(int type)
    {
        List<int> list;
        ui_sub_type_list.TryGetValue(type, out list);
        return list;
    }

    /// <summary>
    /// The goods (table Index) listed under that main and sub type; null for none.
    /// </summary>
    public static List<int> GetComposeGoodsList(int type, int subtype)
    {
        List<int> list;
        type_goods_list.TryGetValue((type << 8) | subtype, out list);
        return list;
    }

    /// <summary>
    /// The name of that compose window type (main or sub); empty for a type with no name.
    /// </summary>
    public static string GetComposeUIName(int type)
    {
        int stringID;
        if (!composeUI.TryGetValue(type, out stringID))
            return string.Empty;
        return Instance.GetString(stringID);
    }
    #endregion

    #region 翅膀升华
    /// <summary>
    /// The wings' refine, by the wing's goods Index.
    /// </summary>
    Dictionary<int, WingRefineInfo> wingRefine = new Dictionary<int, WingRefineInfo>();

    void OnLoadWingRefine(UnityEngine.Object asset)
    {
        XMLWingRefine table = asset as XMLWingRefine;
        for (int i = 0; i < table.wings.Count; i++)
        {
            if (!wingRefine.ContainsKey(table.wings[i].GoodsIndex))
                wingRefine[table.wings[i].GoodsIndex] = table.wings[i];
        }
    }

    /// <summary>
    /// The refine of the wing of that goods Index; null for goods that is no wing of the table.
    /// </summary>
    public WingRefineInfo GetWingRefineInfo(int goodIndex)
    {
        WingRefineInfo info;
        wingRefine.TryGetValue(goodIndex, out info);
        return info;
    }
    #endregion

    #region 附魔
    XMLEnchant enchantConfig;

    void OnLoadEnchant(UnityEngine.Object asset)
    {
        enchantConfig = asset as XMLEnchant;
    }

    /// <summary>
    /// The enchant cost and chances for a scheme of that level: the row of the highest level not
    /// above it; null when there is none.
    /// </summary>
    public EnchantLevel GetEnchantLv(int level)
    {
        EnchantLevel found = null;
        if (enchantConfig == null)
            return null;
        for (int i = 0; i < enchantConfig.levels.Count; i++)
        {
            EnchantLevel row = enchantConfig.levels[i];
            if (row.Level <= level && (found == null || row.Level > found.Level))
                found = row;
        }
        return found;
    }

    /// <summary>
    /// How a scheme of that quality scales its enchant: type 1 the gold cost, type 2 the success
    /// chances; 0 for a quality or type the table does not hold.
    /// </summary>
    public float GetEnchantRatio(int quality, int type)
    {
        if (enchantConfig == null)
            return 0;
        EnchantRatio ratio = enchantConfig.ratios.Find(r => r.Quality == quality);
        if (ratio == null)
            return 0;
        switch (type)
        {
            case 1:
                return ratio.Gold;
            case 2:
                return ratio.Prop;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The goods' enchants, one line each ("name+value" of the property table): the addons it
    /// holds of the types its goods table row lists as enchants (its Enchant entries). With
    /// withColor each line is in the colour of quality, or of the goods' own quality when quality
    /// is 0. Empty for a null goods or one with no enchant.
    /// </summary>
    public List<string> GetEnchantStringList(Goods gs, bool withColor, int quality)
    {
        List<string> lines = new List<string>();
        if (gs == null)
            return lines;
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(gs.OrgName);
        if (gd == null)
            return lines;
        if (quality == 0)
            quality = gd.Quality;
        for (int i = 0; i < gd.enchantInfo.Count; i++)
        {
            PropertyBase pro = gs.GetAddon((EGOODS_ADDON_PRO)gd.enchantInfo[i].Type);
            if (pro == null)
                continue;
            string line = GetAddtionProFomatString(pro.Type, pro.Value);
            lines.Add(withColor ? MyColor.GetColor(line, (EMyColor)quality) : line);
        }
        return lines;
    }
    #endregion

    #region 装备表
    GoodSpolish goodRecastinfo;
    BuildingConfig BuildC;
    InlayConfig inlayConfig;
    /// <summary>
    /// The property table: how each property is weighed and shown.
    /// </summary>
    public AddtionConfig addtionConfig;

    /// <summary>
    /// The equipment effects by id, and the textures they use by name (null until loaded).
    /// </summary>
    static Dictionary<int, _EffectColorInfo> effect_equip = new Dictionary<int, _EffectColorInfo>();
    Dictionary<string, Texture> effectEquipTexture = new Dictionary<string, Texture>();

    void OnLoadInlay(UnityEngine.Object asset)
    {
        inlayConfig = asset as InlayConfig;
    }

    void OnLoadAddtion(UnityEngine.Object asset)
    {
        addtionConfig = asset as AddtionConfig;
    }

    /// <summary>
    /// The stage (StepLv) goods must reach to be inlaid in that equipment slot; 9999 when the
    /// inlay table has no such slot.
    /// </summary>
    public int GetGoodInlayStageByEquipPos(int equipPos)
    {
        if (inlayConfig != null)
        {
            for (int i = 0; i < inlayConfig.inlayEquip.Count; i++)
            {
                if (inlayConfig.inlayEquip[i].EquipPos == equipPos)
                    return inlayConfig.inlayEquip[i].OpenStage;
            }
        }
        return 9999;
    }

    /// <summary>
    /// The default model of a character of that gender and occupation in that slot. The
    /// character model table is not in this build, so there is none: 0.
    /// </summary>
    public int GetChaModelID(byte gender, byte occupation, int equipPos)
    {
        return 0;
    }

    /// <summary>
    /// The best model a new character of that gender and occupation shows in that slot (chain_id)
    /// and its colour. The character model table is not in this build, so there is none: 0.
    /// </summary>
    public int GetChaMaxModelID(int gender, int occupation, int equipPos, out int chain_id)
    {
        chain_id = 0;
        return 0;
    }
    #endregion

    #region 活跃度
    /// <summary>
    /// The player's progress on each daily goal, the state of each reward stage by its index, and
    /// the vitality points of the day, as the server sends them.
    /// </summary>
    public List<MyDayActiveInfo> CurVitalityInfo = new List<MyDayActiveInfo>();
    public Dictionary<int, int> CurVitalityStage = new Dictionary<int, int>();
    public int CurGameVitality;
    /// <summary>
    /// The most vitality points a day gives, and the goals and reward stages, from the vitality
    /// table.
    /// </summary>
    public int CurGameMaxVitality;
    public List<VitalityInfo> vitalityConfig = new List<VitalityInfo>();
    public List<VitalityStageInfo> vitalityStage = new List<VitalityStageInfo>();
    #endregion

    #region 仓库
    /// <summary>
    /// The storage's slots and the goods in it, in slot order; the temple storage's slots and
    /// goods.
    /// </summary>
    public int MaxStorageNum;
    public int MaxTemStorageNum;
    public List<Goods> DepotGoods = new List<Goods>();
    public List<Goods> templeStorageGoods = new List<Goods>();

    /// <summary>
    /// Set while the main screen shows the player's bag as full.
    /// </summary>
    public bool bPlayerPackageFull;

    /// <summary>
    /// Shows the player's bag as full, or no longer full, on the main screen.
    /// </summary>
    public void ShowPlayerPackageFull(bool full)
    {
        bPlayerPackageFull = full;
    }
    #endregion

    #region 怪物
    /// <summary>
    /// The monsters by original name, and the monsters each map shows, by map id; empty until a
    /// monster table is loaded.
    /// </summary>
    public Dictionary<string, MonsterBase> monsters = new Dictionary<string, MonsterBase>();
    public Dictionary<int, List<MonsterDistribute>> MonsterDistributeInfo = new Dictionary<int, List<MonsterDistribute>>();

    void OnLoadMonster(UnityEngine.Object asset)
    {
        MonsterConfig config = asset as MonsterConfig;
        for (int i = 0; i < config.monsters.Count; i++)
            monsters[config.monsters[i].OrgName] = config.monsters[i];
    }

    /// <summary>
    /// The monster of that original name; null when the table has none.
    /// </summary>
    public MonsterBase GetMonster(string orgname)
    {
        MonsterBase monster;
        monsters.TryGetValue(orgname, out monster);
        return monster;
    }

    /// <summary>
    /// The name the monster of that id shows; empty when the table has none.
    /// </summary>
    public string GetMonsterDisName(int monsterID)
    {
        foreach (MonsterBase monster in monsters.Values)
        {
            if (monster.ID == monsterID)
                return GetString(monster.NameID);
        }
        return string.Empty;
    }

    /// <summary>
    /// Where the monster of that original name is found: the first map that shows it; null when
    /// none does.
    /// </summary>
    public PosItem GetMonsterPosInfo(string orgname)
    {
        foreach (KeyValuePair<int, List<MonsterDistribute>> map in MonsterDistributeInfo)
        {
            if (map.Value.Exists(m => m.orgname == orgname))
            {
                PosItem pos = new PosItem();
                pos.mapid = map.Key;
                return pos;
            }
        }
        return null;
    }
    #endregion

    TransferInfo _transferInfo;

    /// <summary>
    /// The teleport setting, from StreamingAssets/TransferInfo.xml, read on first use.
    /// </summary>
    public TransferInfo transferInfo
    {
        get
        {
            if (_transferInfo == null)
            {
                _transferInfo = MyXML.LoadXml<TransferInfo>(Application.streamingAssetsPath + "/TransferInfo.xml", true);
                if (_transferInfo == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("teleport setting missing");
                    _transferInfo = new TransferInfo();
                }
            }
            return _transferInfo;
        }
    }

    #region 精灵
    GenieConfig _genieConfig;

    /// <summary>
    /// The genie table, from StreamingAssets/GenieConfig.xml, read on first use.
    /// </summary>
    public GenieConfig genieConfig
    {
        get
        {
            if (_genieConfig == null)
            {
                _genieConfig = MyXML.LoadXml<GenieConfig>(Application.streamingAssetsPath + "/GenieConfig.xml", true);
                if (_genieConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("genie table missing");
                    _genieConfig = new GenieConfig();
                }
            }
            return _genieConfig;
        }
    }

    /// <summary>
    /// The experience genie level lv takes to go up; 0 when the table has no such level (the
    /// top).
    /// </summary>
    public uint GetGenieUpLevelExp(uint lv)
    {
        GenieLevelInfo info = genieConfig.levels.Find(l => l.Level == lv);
        return info == null ? 0 : info.Exp;
    }

    /// <summary>
    /// The genie's evolution forms in table order, as a new list the caller may sort.
    /// </summary>
    public List<GenieEvo> GetGenieEvoList()
    {
        return new List<GenieEvo>(genieConfig.evos);
    }

    /// <summary>
    /// The evolution form of that id; null when the table has none.
    /// </summary>
    public GenieEvo GetGenieEvoInfo(uint evoID)
    {
        return genieConfig.evos.Find(e => e.ID == evoID);
    }

    /// <summary>
    /// The skills the genie has now: of each evolution form the main player has unlocked, the
    /// skills its level has reached.
    /// </summary>
    public List<GenieSkill> GetGenieFinalSkill()
    {
        List<GenieSkill> list = new List<GenieSkill>();
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return list;
        for (int i = 0; i < genieConfig.evos.Count; i++)
        {
            uint lv = player.GetGenieEvoLv(genieConfig.evos[i].ID);
            if (lv == 0)
                continue;
            List<GenieSkill> skills = genieConfig.evos[i].skills;
            for (int j = 0; j < skills.Count; j++)
            {
                if (lv >= skills[j].UnLockLv)
                    list.Add(skills[j]);
            }
        }
        return list;
    }

    /// <summary>
    /// The souls the mount can take (Type 1), and the ones the genie can take (Type 2).
    /// </summary>
    public List<RideGenieSoul> GetRildeSoulList()
    {
        return genieConfig.souls.FindAll(s => s.Type == 1);
    }

    public List<RideGenieSoul> GetGenieSoulList()
    {
        return genieConfig.souls.FindAll(s => s.Type == 2);
    }
    #endregion

    /// <summary>
    /// The name of the base property of that id (the property table's BaseInfo row of that
    /// AddId); empty when the table has none.
    /// </summary>
    public string GetGameBaseProName(int addID)
    {
        if (addtionConfig != null)
        {
            GameBasePropertyInfo info = addtionConfig.baseInfo.Find(b => b.AddId == addID);
            if (info != null)
                return GetString(info.NameIndex);
        }
        return string.Empty;
    }

    #region 套装
    SuitConfig _suitConfig;

    /// <summary>
    /// The suit table, from StreamingAssets/SuitConfig.xml, read on first use.
    /// </summary>
    public SuitConfig suitConfig
    {
        get
        {
            if (_suitConfig == null)
            {
                _suitConfig = MyXML.LoadXml<SuitConfig>(Application.streamingAssetsPath + "/SuitConfig.xml", true);
                if (_suitConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("suit table missing");
                    _suitConfig = new SuitConfig();
                }
            }
            return _suitConfig;
        }
    }

    /// <summary>
    /// The suit of that id; null when the table has none.
    /// </summary>
    public SuitInfo GetSuitInfoByID(int suitID)
    {
        return suitConfig.suits.Find(s => s.ID == suitID);
    }

    /// <summary>
    /// The suit costs of that equipment slot (EQUIP_POS); null when the table has none.
    /// </summary>
    public SuitPosCostStuff GetSuitPosStuff(int pos)
    {
        return suitConfig.posCosts.Find(c => c.Pos == pos);
    }

    /// <summary>
    /// The material numbers of that cost row for equipment of that stage; null when the table
    /// has none.
    /// </summary>
    public SuitStepCost GetSuitCost(int baseIndex, int stepLv)
    {
        return suitConfig.stepCosts.Find(c => c.BaseIndex == baseIndex && c.StepLv == stepLv);
    }
    #endregion

    #region 符文
    /// <summary>
    /// The totem table: the runes, the slots and the exchange items.
    /// </summary>
    public TotemCon totemConfig;

    void OnLoadTotem(UnityEngine.Object asset)
    {
        totemConfig = asset as TotemCon;
    }

    /// <summary>
    /// The totem table's rune of that index; null when it has none.
    /// </summary>
    public TotemRuneInfo GetTotemRuneByIndex(int index)
    {
        if (totemConfig == null)
            return null;
        return totemConfig.TotemRunes.Find(r => r.Index == index);
    }

    /// <summary>
    /// The type of the rune of that index; 0 for none.
    /// </summary>
    public int GetRuneTypeByIndex(int index)
    {
        TotemRuneInfo rune = GetTotemRuneByIndex(index);
        return rune == null ? 0 : rune.Type;
    }

    /// <summary>
    /// The quality of the rune of that index (1 blue, 2 purple, 3 orange); 0 for none.
    /// </summary>
    public int GetTotemRuneQualityByIndex(int index)
    {
        TotemRuneInfo rune = GetTotemRuneByIndex(index);
        return rune == null ? 0 : rune.Quality;
    }

    /// <summary>
    /// The property (property table row) the rune of that index adds; 0 for none.
    /// </summary>
    public int GetTotemRuneProIDByIndex(int index)
    {
        TotemRuneInfo rune = GetTotemRuneByIndex(index);
        return rune == null ? 0 : rune.ProIndex;
    }

    /// <summary>
    /// The thousand-tower floor that opens that rune slot; int.MaxValue for a slot the table does
    /// not hold, which never opens.
    /// </summary>
    public int GetRunePosLevelLimit(int pos)
    {
        if (totemConfig != null)
        {
            TotemPosInfo info = totemConfig.posInfos.Find(p => p != null && p.Pos == pos);
            if (info != null)
                return info.LevelLimit;
        }
        return int.MaxValue;
    }

    /// <summary>
    /// FunctionCanUse for the red dots' checks, which tell nothing unless bShowTip is set.
    /// </summary>
    public bool FunctionCanUse(EFuncOpenLv functionID, bool bShowTip = false)
    {
        return FunctionCanUse((int)functionID, bShowTip);
    }
    #endregion

    #region 时装
    FashionConfig _fashionConfig;

    /// <summary>
    /// The fashion table, from StreamingAssets/FashionConfig.xml, read on first use.
    /// </summary>
    public FashionConfig fashionConfig
    {
        get
        {
            if (_fashionConfig == null)
            {
                _fashionConfig = MyXML.LoadXml<FashionConfig>(Application.streamingAssetsPath + "/FashionConfig.xml", true);
                if (_fashionConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("fashion table missing");
                    _fashionConfig = new FashionConfig();
                }
            }
            return _fashionConfig;
        }
    }

    /// <summary>
    /// The fashion of that index; null when the table has none.
    /// </summary>
    public FashionInfo GetFashionByIndex(uint index)
    {
        return fashionConfig.fashions.Find(f => f.Index == index);
    }
    #endregion

    #region 称号
    TitleConfig _titleConfig;

    /// <summary>
    /// Every title, from StreamingAssets/TitleConfig.xml, read on first use; the title window
    /// sorts this list.
    /// </summary>
    public List<RoleTitleInfo> roleTitleIndex
    {
        get
        {
            if (_titleConfig == null)
            {
                _titleConfig = MyXML.LoadXml<TitleConfig>(Application.streamingAssetsPath + "/TitleConfig.xml", true);
                if (_titleConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("title table missing");
                    _titleConfig = new TitleConfig();
                }
            }
            return _titleConfig.titles;
        }
    }

    /// <summary>
    /// The title of that id; null when the table has none.
    /// </summary>
    public RoleTitleInfo GetRoleTitleByID(int titleID)
    {
        return roleTitleIndex.Find(t => t.TitleID == titleID);
    }

    /// <summary>
    /// Sets each title's state from the main player's: had (IsActivation) with its end time as
    /// UseTime, else its table Time; worn (IsCheck) when it is the one the player wears.
    /// </summary>
    public void UpdateTitleInfo()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        List<RoleTitleInfo> titles = roleTitleIndex;
        for (int i = 0; i < titles.Count; i++)
        {
            int endTime = 0;
            bool had = player != null && player.activationTitleList.TryGetValue(titles[i].TitleID, out endTime);
            titles[i].IsActivation = had ? 1 : 0;
            titles[i].UseTime = had ? endTime : titles[i].Time;
            titles[i].IsCheck = had && player.TitleID == titles[i].TitleID ? 1 : 0;
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// The name of the property of that index (the property table's AddList row); empty when the
    /// table has none.
    /// </summary>
    public string GetAddtionProName(int proIndex)
    {
        AddtionCInfo info = GetAddtionInfo(proIndex);
        return info == null ? string.Empty : GetString(info.NameIndex);
    }

    /// <summary>
    /// A value of the property of that index as shown: scaled back (GetValueScale) when the table
    /// holds it as a fraction, with at most decimals digits after the point, and a percent sign
    /// when the table shows one. 15 of a fraction property of scale 10 shown in percent: "1.5%".
    /// </summary>
    public string GetAddtionProValue(int proIndex, float value, int decimals)
    {
        AddtionCInfo info = GetAddtionInfo(proIndex);
        float v = info != null && info.isFloatData == 1 ? value / info.GetValueScale : value;
        string str = v.ToString(decimals > 0 ? "0." + new string('#', decimals) : "0");
        if (info != null && info.ShowPercent == 1)
            str += "%";
        return str;
    }

    /// <summary>
    /// The property of that index and its value as shown, "name+value", e.g. "Attack+120".
    /// </summary>
    public string GetAddtionProFomatString(int proIndex, float value)
    {
        return GetAddtionProName(proIndex) + "+" + GetAddtionProValue(proIndex, value, 1);
    }

    AddtionCInfo GetAddtionInfo(int proIndex)
    {
        if (addtionConfig == null)
            return null;
        return addtionConfig.infos.Find(a => a != null && a.index == proIndex);
    }
    #endregion

    #region 物品提示
    /// <summary>
    /// The equipment slot (EQUIP_POS) the player chose last: the goods tip takes off the
    /// equipment of that slot.
    /// </summary>
    public int equipPos;

    /// <summary>
    /// The inlay stone of that equipment slot (its stone type and icon); null when the inlay
    /// table has none.
    /// </summary>
    public InlayEInfo GetInlayStoneInfoByEquipPos(int equipPos)
    {
        return inlayConfig == null ? null : inlayConfig.inlayEquip.Find(e => e.EquipPos == equipPos);
    }

    /// <summary>
    /// The inlay hole of that place (1 to 4): how it opens; null when the inlay table has none.
    /// </summary>
    public InlayHoleInfo GetInlayHoleByPos(int pos)
    {
        return inlayConfig == null ? null : inlayConfig.inlayHole.Find(h => h.Pos == pos);
    }

    /// <summary>
    /// The addon type (EGOODS_ADDON_PRO) in which goods keep the stone of the inlay hole of that
    /// place (the hole's ServerVID); 0 for a hole the table does not hold.
    /// </summary>
    public int GetInalyGoodServerValueByPos(int pos)
    {
        InlayHoleInfo info = GetInlayHoleByPos(pos);
        return info == null ? 0 : info.ServerVID;
    }

    /// <summary>
    /// The attack range as shown: the attack property's name (EGAP_BASE_ATK_ADD_CLIENT), the
    /// separator, then "min-max", e.g. "Attack:10-20".
    /// </summary>
    public string GetATKAddtionProString(string separator, int minValue, int maxValue)
    {
        return GetAddtionProName((int)EGOODS_ADDON_PRO.EGAP_BASE_ATK_ADD_CLIENT) + separator + minValue + "-" + maxValue;
    }

    /// <summary>
    /// The base property of that id (the property table's BaseInfo row of that AddId); null when
    /// the table has none.
    /// </summary>
    public GameBasePropertyInfo GetGameBaseProInfo(int addID)
    {
        return addtionConfig == null ? null : addtionConfig.baseInfo.Find(b => b.AddId == addID);
    }

    /// <summary>
    /// The legend table: the legendary properties equipment of each quality and slot may get.
    /// </summary>
    LegendConfig legendConfig;

    void OnLoadLegend(UnityEngine.Object asset)
    {
        legendConfig = asset as LegendConfig;
    }

    /// <summary>
    /// The legendary properties equipment of that quality in that slot (EQUIP_POS) may get; empty
    /// when the table has none.
    /// </summary>
    public List<PropertyBase> GetLegendListByConfig(int quality, int equipPos)
    {
        if (legendConfig != null)
        {
            LegendPurple lp = legendConfig.quaList.Find(q => q.Quality == quality);
            LegendEPos lep = lp == null ? null : lp.lep.Find(e => e.Pos == equipPos);
            if (lep != null)
                return lep.proList;
        }
        return new List<PropertyBase>();
    }

    /// <summary>
    /// The ways to obtain goods, by id.
    /// </summary>
    Dictionary<int, LinkInfo> linkInfos = new Dictionary<int, LinkInfo>();

    void OnLoadLink(UnityEngine.Object asset)
    {
        LinkConfig table = asset as LinkConfig;
        if (table == null)
            return;
        for (int i = 0; i < table.links.Count; i++)
        {
            if (!linkInfos.ContainsKey(table.links[i].ID))
                linkInfos[table.links[i].ID] = table.links[i];
        }
    }

    /// <summary>
    /// The way to obtain goods of that id (a goods' LinkListStr lists them); null when the table
    /// has none.
    /// </summary>
    public LinkInfo GetLinkInfoById(int id)
    {
        LinkInfo info;
        linkInfos.TryGetValue(id, out info);
        return info;
    }
    #endregion

    #region 勋章
    /// <summary>
    /// The medals of the medal table, in its order; empty until the table is loaded.
    /// </summary>
    public List<MedalInfo> medalInfo = new List<MedalInfo>();

    void OnLoadMedal(UnityEngine.Object asset)
    {
        MedalConfig config = asset as MedalConfig;
        if (config != null)
            medalInfo = config.medals;
    }

    /// <summary>
    /// The medal of that id; null when the table has none.
    /// </summary>
    public MedalInfo GetMedalInfo(int medalID)
    {
        return medalInfo.Find(m => m.MedalID == medalID);
    }
    #endregion

    #region 抽奖表
    /// <summary>
    /// The lottery table: the equipment and totem draws' costs, the equipment shown, and each
    /// lottery kind's names; empty until the table is loaded.
    /// </summary>
    public LotteryConfig lotteryConfig = ScriptableObject.CreateInstance<LotteryConfig>();

    void OnLoadLottery(UnityEngine.Object asset)
    {
        LotteryConfig config = asset as LotteryConfig;
        if (config != null)
            lotteryConfig = config;
    }

    /// <summary>
    /// The name of that lottery kind (its Lottery_S StringID); empty when the table has none.
    /// </summary>
    public string GetLotteryString(LOTTYPESTR type)
    {
        LotteryString ls = lotteryConfig.TypeString.Find(t => t.Type == (int)type);
        return ls == null ? string.Empty : GetString(ls.StringID);
    }

    /// <summary>
    /// What a draw of that lottery kind also gives (its Lottery_S PointStringID); empty when the
    /// table has none.
    /// </summary>
    public string GetLotteryPointString(LOTTYPESTR type)
    {
        LotteryString ls = lotteryConfig.TypeString.Find(t => t.Type == (int)type);
        return ls == null ? string.Empty : GetString(ls.PointStringID);
    }
    #endregion

    #region 宠物表
    /// <summary>
    /// The pet table's rows by pet index; empty until a pet table is loaded.
    /// </summary>
    public Dictionary<uint, OnePetInfo> petInfos = new Dictionary<uint, OnePetInfo>();

    public bool HasThisPetInfo(uint index)
    {
        return petInfos.ContainsKey(index);
    }

    /// <summary>
    /// The pet table's row of that index; null when it has none.
    /// </summary>
    public OnePetInfo GetPetInfoByIndex(uint index)
    {
        OnePetInfo info;
        petInfos.TryGetValue(index, out info);
        return info;
    }

    /// <summary>
    /// The pet table: star ranks, talents and pet skills; null until it is loaded.
    /// </summary>
    PetConfig petConfig;

    /// <summary>
    /// The goods that feed pets; empty until the pet table is loaded.
    /// </summary>
    public List<PetFeed> petFeeds = new List<PetFeed>();

    void OnLoadPet(UnityEngine.Object asset)
    {
        PetConfig config = asset as PetConfig;
        if (config == null)
            return;
        petConfig = config;
        petFeeds = config.feeds;
        petInfos.Clear();
        for (int i = 0; i < config.infos.Count; i++)
            petInfos[config.infos[i].Index] = config.infos[i];
    }

    /// <summary>
    /// The star rank row of that pet kind at that quality and star; null when the table has none.
    /// </summary>
    public PetSarInfo GetPetStarInfo(uint quality, uint petIndex, int star)
    {
        if (petConfig == null)
            return null;
        return petConfig.stars.Find(s => s.Quality == quality && s.Index == petIndex && s.Star == star);
    }

    public bool GameHaveThisPetTalent(int talentID)
    {
        return GetPetTalentInfo(talentID) != null;
    }

    /// <summary>
    /// The pet talent of that id; null when the table has none.
    /// </summary>
    public PetTalentInfo GetPetTalentInfo(int talentID)
    {
        if (petConfig == null)
            return null;
        return petConfig.talents.Find(t => t.ID == talentID);
    }

    /// <summary>
    /// The talent's row of that level; null when it has none.
    /// </summary>
    public PetTalentLevel GetPetTalentLevelInfo(PetTalentInfo info, int lv)
    {
        if (info == null)
            return null;
        return info.petTLevel.Find(l => l.Lv == lv);
    }

    public bool GameHaveThisSkill(int skillID)
    {
        return petConfig != null && petConfig.skills.Exists(s => s.ID == skillID);
    }

    /// <summary>
    /// The skill's row of that level; null when the table has none.
    /// </summary>
    public Skill_Lv GetSkillLVInfo(int skillID, int lv)
    {
        if (petConfig == null)
            return null;
        return petConfig.skills.Find(s => s.ID == skillID && s.Level == lv);
    }

    /// <summary>
    /// Whether the pet kind of that index has the skill and can raise it to that level.
    /// </summary>
    public bool PetHaveThisSkillAndLv(uint petIndex, int skillID, int lv)
    {
        OnePetInfo info = GetPetInfoByIndex(petIndex);
        if (info == null)
            return false;
        PetSkillData skill = info.skills.Find(s => s.skillID == skillID);
        return skill != null && lv <= skill.skillLv;
    }
    #endregion

    #region 坐骑
    /// <summary>
    /// The ride table: the mount's levels and looks; empty until the table is loaded.
    /// </summary>
    public RideConfig rideConfig;

    void OnLoadRide(UnityEngine.Object asset)
    {
        rideConfig = asset as RideConfig;
    }

    /// <summary>
    /// The mount level of that number; null when the table has none.
    /// </summary>
    public RideLevelInfo GetRideLevelInfo(uint level)
    {
        return rideConfig == null ? null : rideConfig.levels.Find(l => l.Level == level);
    }

    /// <summary>
    /// The look of that rank; null when the table has none.
    /// </summary>
    public RideIllsionInfo GetRideModelInfo(uint rank)
    {
        return rideConfig == null ? null : rideConfig.illusions.Find(r => r.Rank == rank);
    }

    /// <summary>
    /// The mount's looks, in the table's order.
    /// </summary>
    public List<RideIllsionInfo> GetRildeIllusionList()
    {
        return rideConfig == null ? new List<RideIllsionInfo>() : rideConfig.illusions;
    }

    /// <summary>
    /// The rank of the mount at that level; 0 when the table has no such level.
    /// </summary>
    public int GetCurRideRankByLevel(int level)
    {
        RideLevelInfo info = level < 0 ? null : GetRideLevelInfo((uint)level);
        return info == null ? 0 : info.Rank;
    }
    #endregion

    #region 缺少物品
    NoGoodPriceConfig noGoodPriceConfig;

    void OnLoadNoGoodPrice(UnityEngine.Object asset)
    {
        noGoodPriceConfig = asset as NoGoodPriceConfig;
    }

    /// <summary>
    /// The gems one of that goods (table Index) costs when the player lacks it; 0 when it cannot
    /// be had for gems.
    /// </summary>
    public uint GetNoGoodPrice(int goodIndex)
    {
        if (noGoodPriceConfig == null)
            return 0;
        NoGoodPrice price = noGoodPriceConfig.prices.Find(p => p.GoodIndex == goodIndex);
        return price == null ? 0 : price.Gem;
    }
    #endregion

    #region 世界Boss
    /// <summary>
    /// The boss window's table (the bosses, the XW boss's entries and costs); empty until it is
    /// loaded.
    /// </summary>
    public BossConfig bossConfig = ScriptableObject.CreateInstance<BossConfig>();

    void OnLoadBoss(UnityEngine.Object asset)
    {
        BossConfig config = asset as BossConfig;
        if (config != null)
            bossConfig = config;
    }

    /// <summary>
    /// The bosses of that kind (MINIGAME_TYPE) and, for king bosses, of that secret realm
    /// (sType; 0 for the other kinds), in table order, as a new list.
    /// </summary>
    public List<MyBossInfo> GetMyBossList(int bossType, int sType)
    {
        return bossConfig.bosses.FindAll(b => b.BossType == bossType && b.SType == sType);
    }

    /// <summary>
    /// The boss of that Index; null when the table has none.
    /// </summary>
    public MyBossInfo GetMyBOSSInfo(int bossID)
    {
        return bossConfig.bosses.Find(b => b.Index == bossID);
    }

    /// <summary>
    /// The most tiredness the world bosses give a player a day.
    /// </summary>
    public int GetWorldBossMaxTired()
    {
        return bossConfig.WorldBossMaxTired;
    }

    /// <summary>
    /// What the XW boss's nth entry of the day costs; null when the table has no cost for it.
    /// </summary>
    public XWCostInfo GetXWCost(int num)
    {
        return bossConfig.xwCosts.Find(c => c.Num == num);
    }

    /// <summary>
    /// The name of the player of that id fighting the world boss: one of the players in the
    /// world; empty when none is that player.
    /// </summary>
    public string GetPlayerNameInWorldBoss(uint playerID)
    {
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(playerID);
        return player == null ? string.Empty : player.DisName;
    }
    #endregion

    #region 觉醒
    /// <summary>
    /// The gems a refresh of the awakening chapter costs, from the awakening table.
    /// </summary>
    int occStageFlashGem;

    void OnLoadOccStage(UnityEngine.Object asset)
    {
        OccStageConfig config = asset as OccStageConfig;
        if (config == null)
            return;
        awakeStageList = config.stages;
        occStageFlashGem = config.FlashGem;
    }

    public int GetFlashCurrencyNum()
    {
        return occStageFlashGem;
    }
    #endregion

    /// <summary>
    /// The player's name as shown with that knight value. The knight titles (their table) are
    /// not in this build, so the name shows as it is.
    /// </summary>
    public string GetPlayerNameWithKnigt(string name, int knight)
    {
        return name;
    }

    #region 功能预告
    /// <summary>
    /// The feature the preview window (UINewFunction) shows; 0 for none.
    /// </summary>
    public int newFunctionID;

    /// <summary>
    /// The features the preview announces, by id; empty until the table is loaded.
    /// </summary>
    public Dictionary<int, NewFunction> newFunctions = new Dictionary<int, NewFunction>();

    /// <summary>
    /// The feature of that id; null when the table has none.
    /// </summary>
    public NewFunction GetNewFunction(int id)
    {
        NewFunction info;
        newFunctions.TryGetValue(id, out info);
        return info;
    }

    void OnLoadNewFunction(UnityEngine.Object asset)
    {
        NewFunctionConfig config = asset as NewFunctionConfig;
        if (config == null)
            return;
        newFunctions.Clear();
        for (int i = 0; i < config.list.Count; i++)
            newFunctions[config.list[i].ID] = config.list[i];
    }
    #endregion

    /// <summary>
    /// The secret realm of that map (MiscConfig.mjInfos); null when the list has none.
    /// </summary>
    public MiJingInfo GetMijingInfo(uint mapID)
    {
        return miscConfig.mjInfos.Find(m => m != null && m.mapID == mapID);
    }

    #region 好友邀请
    InvitationConfig _invitationConfig;

    /// <summary>
    /// The invitation table: the level up to which a code can be bound, the script value of the
    /// bind reward and the targets, from StreamingAssets/InvitationConfig.xml, read on first use.
    /// </summary>
    public InvitationConfig invitationConfig
    {
        get
        {
            if (_invitationConfig == null)
            {
                _invitationConfig = MyXML.LoadXml<InvitationConfig>(Application.streamingAssetsPath + "/InvitationConfig.xml", true);
                if (_invitationConfig == null)
                {
                    if (LOG.LogError)
                        Debug.LogError("invitation table missing");
                    _invitationConfig = ScriptableObject.CreateInstance<InvitationConfig>();
                }
            }
            return _invitationConfig;
        }
    }

    /// <summary>
    /// The player's own invite code, and the code of the inviter the player is bound to (0 for
    /// none), as the server reports them.
    /// </summary>
    public uint selfInviteCode;
    public uint bindInviteCode;

    /// <summary>
    /// How far the player has come toward each invitation target, and the targets whose reward
    /// was taken (1), by type and target (type &lt;&lt; 16 | idx), as the server reports them.
    /// </summary>
    public Dictionary<int, int> invitationValues = new Dictionary<int, int>();
    public Dictionary<int, int> invitationRewards = new Dictionary<int, int>();

    /// <summary>
    /// Takes the player's invitation state as the enter-game message tells it: the codes, and for
    /// each target (invitetargets[i], type &lt;&lt; 16 | idx) its progress and whether its reward
    /// was taken.
    /// </summary>
    public void SetInvitation(EnterGameCmd msg)
    {
        selfInviteCode = msg.invitecode;
        bindInviteCode = msg.bindinvitecode;
        invitationValues.Clear();
        invitationRewards.Clear();
        for (int i = 0; i < msg.invitetargets.Length && i < msg.invitevalues.Length && i < msg.invitetaken.Length; i++)
        {
            invitationValues[msg.invitetargets[i]] = msg.invitevalues[i];
            invitationRewards[msg.invitetargets[i]] = msg.invitetaken[i];
        }
    }

    /// <summary>
    /// How far the player has come toward that invitation target; 0 when the server has told
    /// nothing.
    /// </summary>
    public int GetinvitationValue(int type, int idx)
    {
        int value;
        invitationValues.TryGetValue(type << 16 | idx, out value);
        return value;
    }

    /// <summary>
    /// 1 when the reward of that invitation target was taken, else 0.
    /// </summary>
    public int GetinvitationReward(int type, int idx)
    {
        int value;
        invitationRewards.TryGetValue(type << 16 | idx, out value);
        return value;
    }
    #endregion

    /// <summary>
    /// Set while a family red packet waits to be grabbed: the effect layer (UIEffect) shows its
    /// grab button. UIManager.ShowHongBaoBtn sets it.
    /// </summary>
    public bool bHaveOneHongBao;

    /// <summary>
    /// Whether friend requests wait for the player's approval, as the server reports it.
    /// </summary>
    public bool FriendNeedCensor;

    /// <summary>
    /// Applies the shadow setting (LocalSetting.SysSetting.ShadowQuality) to the scene's light.
    /// Scenes and their lights are not in this build; the setting is kept for them.
    /// </summary>
    public void CheckShadowLight()
    {
    }
}

namespace ProtoTable { }

namespace Utility { }

namespace DG.Tweening { }
