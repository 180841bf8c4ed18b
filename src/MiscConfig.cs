using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Scalar settings are attributes on the root MiscConfig element; the tables below are child
/// elements.
/// </summary>
[System.Serializable]
[XmlRootAttribute("MiscConfig")]
public class MiscConfig : ScriptableObject
{
    [XmlAttributeAttribute("SelectPetAIndex")]
    public int SelectPetAIndex;
    [XmlAttributeAttribute("SelectPetAY")]
    public float SelectPetAY;
    [XmlAttributeAttribute("SelectPetBIndex")]
    public int SelectPetBIndex;
    /// <summary>
    /// The XML attribute is SelectPetY but it binds to SelectPetBY; the file must use the attribute
    /// name.
    /// </summary>
    [XmlAttributeAttribute("SelectPetY")]
    public float SelectPetBY;
    /// <summary>
    /// Unsigned fields reject negative values when loading.
    /// </summary>
    [XmlAttributeAttribute("conveyGem")]
    public uint conveyGem;
    [XmlAttributeAttribute("conveyBindGem")]
    public uint conveyBindGem;
    //秘境相关
    [XmlArrayAttribute("MiJingConfig"), XmlArrayItem(ElementName = "MJInfo", IsNullable = true, Type = typeof(MiJingInfo))]
    public List<MiJingInfo> mjInfos = new List<MiJingInfo>();
    //职业描述相关
    [XmlArrayAttribute("OccDescription"), XmlArrayItem(ElementName = "OccInfo", IsNullable = true, Type = typeof(CreateRInfo))]
    public List<CreateRInfo> crInfo = new List<CreateRInfo>();
    [XmlElementAttribute("FriendConfig")]
    public FriendConfig friendsInfo = new FriendConfig();
    [XmlElementAttribute("BloodyBattleConfig")]
    public BloodyBattleConfig bloodyBattleInfo = new BloodyBattleConfig();
    [XmlElementAttribute("GoldIslandConfig")]
    public GoldIslandConfig goldIslandInfo = new GoldIslandConfig();
    [XmlElementAttribute("MagicConfig")]
    public MagicConfig magicInfo = new MagicConfig();
    [XmlElementAttribute("RankTitle")]
    public RankTitleConfig rankInfo = new RankTitleConfig();
    [XmlElementAttribute("PVPActiveConfig")]
    public PVPConfig PActiveConfig = new PVPConfig();
    [XmlElementAttribute("CrystalDial")]
    public CrystalDialConfig cdc = new CrystalDialConfig();
    [XmlElementAttribute("LevelFund")]
    public LevelFundConfig LvFund = new LevelFundConfig();
    [XmlElementAttribute("PackgeInfo")]
    public PackageConfig packageC = new PackageConfig();
    [XmlElementAttribute("TradeWar")]
    public TradeWarConfig TradeWarInfo = new TradeWarConfig();
    [XmlElementAttribute("GoldRoomCost")]
    public GoldRoomCostConfig goldRoomC = new GoldRoomCostConfig();
    /// <summary>
    /// Each buff ID is wrapped in its own BuffID element inside NoWarBuffList.
    /// </summary>
    [XmlArrayAttribute("NoWarBuffList"), XmlArrayItem(ElementName = "BuffID", IsNullable = true, Type = typeof(MyBaseInt))]
    public List<MyBaseInt> NoWarBuffList = new List<MyBaseInt>();
    [XmlElementAttribute("GameShopTag")]
    public MyShopTagM myShopT = new MyShopTagM();
    [XmlArrayAttribute("GameCanDoList"), XmlArrayItem(ElementName = "CDL", IsNullable = true, Type = typeof(GameCanDoInfo))]
    public List<GameCanDoInfo> candoList = new List<GameCanDoInfo>();
    [XmlArrayAttribute("QuestGSocial"), XmlArrayItem(ElementName = "QusetInfo", IsNullable = true, Type = typeof(QuestGroupIDInfo))]
    public List<QuestGroupIDInfo> questSInfo = new List<QuestGroupIDInfo>();
    [XmlArrayAttribute("PropertyAddAffect"), XmlArrayItem(ElementName = "ProAI", IsNullable = true, Type = typeof(PropertyAI))]
    public List<PropertyAI> proAList = new List<PropertyAI>();
    [XmlArrayAttribute("MonsterInMap"), XmlArrayItem(ElementName = "MDBInfo", IsNullable = true, Type = typeof(MonsterMInfo))]
    public List<MonsterMInfo> monsterMIList = new List<MonsterMInfo>();
    [XmlElementAttribute("WelPray")]
    public WelfarePrayInfo WPI = new WelfarePrayInfo();
    //等级返利界面
    [XmlArrayAttribute("LevelRecharge"), XmlArrayItem(ElementName = "RechargeInfo", IsNullable = true, Type = typeof(GrandFundInfo))]
    public List<GrandFundInfo> levelRecharge = new List<GrandFundInfo>();
    /// <summary>
    /// Plain repeated ActShowList elements with no wrapper, unlike the arrays above.
    /// </summary>
    [XmlElementAttribute("ActShowList")]
    public List<ActShowList> actLists = new List<ActShowList>();
}
[System.Serializable]
public class ActShowList
{
    [XmlAttributeAttribute("SortIndex")]
    public int sortIndex;
    /// <summary>
    /// Kept as raw text; nothing here parses it.
    /// </summary>
    [XmlAttributeAttribute("StrTime")]
    public string strTime;
    [XmlElementAttribute("ActTime")]
    public List<ActTime> actInfos = new List<ActTime>();

    /// <summary>
    /// Returns the first entry for that day, or null when no DayID matches. Duplicate days after
    /// the first are ignored.
    /// </summary>
    public ActTime GetActiTimeByDay(int day)
    {
        for (int i = 0; i < actInfos.Count; i++)
        {
            if (day == actInfos[i].dayID)
                return actInfos[i];
        }
        return null;
    }
}

[System.Serializable]
public class ActTime
{
    [XmlAttributeAttribute("DayID")]
    public int dayID;
    [XmlAttributeAttribute("ActiveName")]
    public int activeName;
    [XmlAttributeAttribute("HelpIndex")]
    public int helpIndex;
}

[System.Serializable]
public class GrandFundInfo
{
    [XmlAttributeAttribute("type")]
    public int type;
    [XmlAttributeAttribute("gemcost")]
    public int gemcost;
    [XmlElementAttribute("RInfo")]
    public List<GrandFund> gfList = new List<GrandFund>();
}

[System.Serializable]
public class GrandFund
{
    [XmlAttributeAttribute("ID")]
    public int ID;
    [XmlAttributeAttribute("DescID")]
    public int DescID;
    [XmlAttributeAttribute("level")]
    public int level;
    [XmlAttributeAttribute("RewardGem")]
    public int RewardGem;
    [XmlAttributeAttribute("TipIndex")]
    public int TipIndex;
    [XmlAttributeAttribute("DescStr")]
    public string DescStr;
    [XmlAttributeAttribute("TipStr")]
    public string TipStr;
}
[System.Serializable]
public class MonsterMInfo
{
    [XmlAttributeAttribute("CommandMinLevel")]
    public int CommandMinLevel;
    [XmlAttributeAttribute("OrgName")]
    public string OrgName;
    [XmlAttributeAttribute("CommandMaxLevel")]
    public int CommandMaxLevel;
    [XmlAttributeAttribute("CommandDefense")]
    public int CommandDefense;
    [XmlAttributeAttribute("EquipStepLv")]
    public int EquipStepLv;
    [XmlAttributeAttribute("EquipStepLvPurple")]
    public int EquipStepLvPurple;
    [XmlAttributeAttribute("BlueCount")]
    public int BlueCount;
    [XmlAttributeAttribute("MapID")]
    public int MapID;
    /// <summary>
    /// byte fields accept only 0 to 255 in the file.
    /// </summary>
    [XmlAttributeAttribute("bNormalMap")]
    public byte bNormalMap;
    [XmlAttributeAttribute("PurpleCount")]
    public int PurpleCount;
    /// <summary>
    /// Unsigned 64-bit, so negative values fail to load.
    /// </summary>
    [XmlAttributeAttribute("OneMiniteExp")]
    public ulong OneMiniteExp;
    [XmlAttributeAttribute("SuitCount")]
    public int SuitCount;
    [XmlAttributeAttribute("IsBoss")]
    public byte IsBoss;
}
//等级增加属性参数
[System.Serializable]
public class PropertyAI
{
    [XmlAttributeAttribute("ProID")]
    public int ProID;
    //职业
    [XmlElementAttribute("ProOC")]
    public List<ProAIOcc> proOcc = new List<ProAIOcc>();
}
[System.Serializable]
public class ProAIOcc
{
    [XmlAttributeAttribute("Occ")]
    public int Occ;
    [XmlElementAttribute("Pro")]
    public List<ProAddFormula> ProAddFormulas = new List<ProAddFormula>();
}

[System.Serializable]
public class ProAddFormula
{
    [XmlAttributeAttribute("proSID")]
    public int proSID;
    [XmlAttributeAttribute("ProRadio")]
    public float ProRadio;
}
