using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Adventure NPC list, plus recommended NPCs chosen by the player level range minLv to maxLv.
/// </summary>
[XmlRoot("Root")]
public class AdventureConfig : UnityEngine.ScriptableObject
{
    [XmlAttribute("totalcount")]
    public int totalcount;
    [XmlAttribute("script")]
    public string script;
    [XmlElement("NpcInfo")]
    public List<AdventureNPC> NpcList = new List<AdventureNPC>();
    [XmlArray("Recommend")]
    [XmlArrayItem(ElementName = "recommendNPC", IsNullable = true, Type = typeof(RecommendNPC))]
    public List<RecommendNPC> recommendList = new List<RecommendNPC>();
}

[System.Serializable]
[XmlRoot("NpcInfo")]
public class AdventureNPC
{
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("npcOrgName")]
    public string npcOrgName;
    [XmlAttribute("texture")]
    public string texture;
    [XmlAttribute("nameIndex")]
    public int nameIndex;
    [XmlAttribute("placeIndex")]
    public int placeIndex;
    [XmlAttribute("levellimit")]
    public int levellimit;
    /// <summary>
    /// Each Star entry gives a level, a cohesion threshold and rewards, reusing the arena reward
    /// shape.
    /// </summary>
    [XmlElement("Star")]
    public List<NPCStarInfo> starList = new List<NPCStarInfo>();
}

[System.Serializable]
[XmlRoot("Star")]
public class NPCStarInfo
{
    [XmlAttribute("level")]
    public int level;
    [XmlAttribute("cohesion")]
    public int cohesion;
    [XmlElement("Reward")]
    public List<ArenaReward> rewardList = new List<ArenaReward>();
}

[System.Serializable]
public class RecommendNPC
{
    [XmlAttribute("minLv")]
    public int minLv;
    [XmlAttribute("maxLv")]
    public int maxLv;
    [XmlAttribute("id")]
    public int id;
}

/// <summary>
/// The root element name is lowercase "root", unlike the other configs, and the XML must match it.
/// </summary>
[XmlRoot("root")]
public class ArenaConfig : UnityEngine.ScriptableObject
{
    [XmlElement("ArenaLevel")]
    public ArenaLevel arenaLevel = new ArenaLevel();
    [XmlElement("ArenaReward")]
    public ArenaRewardSet arenaReward = new ArenaRewardSet();
    [XmlElement("Season")]
    public ArenaSeason arenaSeason = new ArenaSeason();
    [XmlElement("BuyCount")]
    public BuyCount arenaBuyCount = new BuyCount();
}

[System.Serializable]
[XmlRoot("ArenaLevel")]
public class ArenaLevel
{
    [XmlElement("List")]
    public List<ArenaLevelList> arenaLevelList = new List<ArenaLevelList>();
}

[System.Serializable]
[XmlRoot("List")]
public class ArenaLevelList
{
    [XmlAttribute("level")]
    public int level;
    [XmlAttribute("score")]
    public int score;
    [XmlAttribute("stringID")]
    public int stringID;
    [XmlAttribute("icon")]
    public string icon;
}

[System.Serializable]
[XmlRoot("ArenaReward")]
public class ArenaRewardSet
{
    /// <summary>
    /// Three goods indexes fixed on the reward set, separate from the per-rank List entries.
    /// </summary>
    [XmlAttribute("goodsIndex1")]
    public int goodsIndex1;
    [XmlAttribute("goodsIndex2")]
    public int goodsIndex2;
    [XmlAttribute("goodsIndex3")]
    public int goodsIndex3;
    [XmlElement("List")]
    public List<ArenaRewardList> arenaRewardList = new List<ArenaRewardList>();
}

[System.Serializable]
[XmlRoot("List")]
public class ArenaRewardList
{
    [XmlAttribute("level")]
    public int level;
    /// <summary>
    /// A rank range from minRank to maxRank picks this reward row.
    /// </summary>
    [XmlAttribute("minRank")]
    public int minRank;
    [XmlAttribute("maxRank")]
    public int maxRank;
    [XmlAttribute("stringID")]
    public int stringID;
    [XmlAttribute("nameStringID")]
    public int nameStringID;
    [XmlAttribute("icon")]
    public string Icon;
    [XmlElement("Reward")]
    public List<ArenaReward> rewardList = new List<ArenaReward>();
}

[System.Serializable]
[XmlRoot("Reward")]
public class ArenaReward
{
    [XmlAttribute("orgname")]
    public string orgname;
    [XmlAttribute("index")]
    public int index;
    /// <summary>
    /// long, so large currency counts fit.
    /// </summary>
    [XmlAttribute("count")]
    public long count;
}

[System.Serializable]
[XmlRoot("Season")]
public class ArenaSeason
{
    [XmlElement("BeginTime")]
    public ArenaBeginTime arenaBeginTime = new ArenaBeginTime();
    [XmlElement("EndTime")]
    public ArenaEndTime arenaEndTime = new ArenaEndTime();
}

[System.Serializable]
[XmlRoot("BeginTime")]
public class ArenaBeginTime
{
    /// <summary>
    /// Season start and end are given as a weekday, an hour and a minute; they are plain ints with
    /// no range check.
    /// </summary>
    [XmlAttribute("week")]
    public int week;
    [XmlAttribute("hour")]
    public int hour;
    [XmlAttribute("min")]
    public int min;
}

[System.Serializable]
[XmlRoot("EndTime")]
public class ArenaEndTime
{
    [XmlAttribute("week")]
    public int week;
    [XmlAttribute("hour")]
    public int hour;
    [XmlAttribute("min")]
    public int min;
}

[System.Serializable]
[XmlRoot("BuyCount")]
public class BuyCount
{
    /// <summary>
    /// maxcount caps the purchases; each Count row gives the gem cost for that purchase number.
    /// </summary>
    [XmlAttribute("maxcount")]
    public int maxcount;
    [XmlAttribute("CDGem")]
    public int CDGem;
    [XmlElement("Count")]
    public List<BuyCountList> buyList = new List<BuyCountList>();

}

[System.Serializable]
[XmlRoot("Count")]
public class BuyCountList
{
    [XmlAttribute("count")]
    public int count;
    [XmlAttribute("needgem")]
    public int needgem;
}
