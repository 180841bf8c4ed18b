using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of the achievement XML: a list of AchieveSet elements, each grouping achievements by type.
/// </summary>
[XmlRoot("Root")]
public class AchievementConfig : UnityEngine.ScriptableObject
{
    [XmlElement("AchieveSet")]
    public List<AchievementList> achievementList = new List<AchievementList>();
}

[System.Serializable]
[XmlRoot("AchieveSet")]
public class AchievementList
{
    [XmlAttribute("Type")]
    public int type;
    [XmlAttribute("TotalPoint")]
    public int Point;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlElement("Achieve")]
    public List<AttaintList> attainList = new List<AttaintList>();
}

[System.Serializable]
[XmlRoot("Achieve")]
public class AttaintList
{
    [XmlAttribute("Type")]
    public int type;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlElement("List")]
    public List<AchieveList> achieveList = new List<AchieveList>();
}

[System.Serializable]
[XmlRoot("List")]
public class AchieveList : System.ICloneable
{
    /// <summary>
    /// The fields without XML attributes are not read from the file; they are filled or changed at
    /// runtime, and Clone copies them.
    /// </summary>
    public int AchieveSetType;
    public int AttaintListType;
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("ScriptIdx")]
    public string ScriptIdx;
    [XmlAttribute("ScriptEnum")]
    public int ScriptEnum;
    [XmlElement("Queue")]
    public List<AchievementQueue> queue = new List<AchievementQueue>();
    public int bComplete;
    public int isNew;
    /// <summary>
    /// Shallow copy: the clone shares the same queue list, so changes to queue entries show in both
    /// copies.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}

[System.Serializable]
[XmlRoot("Queue")]
public class AchievementQueue
{
    /// <summary>
    /// Parent types, also not loaded from XML; they are filled in at runtime.
    /// </summary>
    public int AchieveSetType;
    public int AttaintListType;
    public int ScriptEnum;
    [XmlAttribute("Idx")]
    public int Idx;
    [XmlAttribute("FinalValue")]
    public int FinalValue;
    [XmlAttribute("Point")]
    public int Point;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("TextID")]
    public int TextID;
    [XmlAttribute("DesID")]
    public int DesID;
    [XmlAttribute("IconID")]
    public string Icon;
    [XmlElement("Reward")]
    public List<AcheiveRewarInfo> _rewardInfo = new List<AcheiveRewarInfo>();

    /// <summary>
    /// Builds a new list of the rewards for the main player's occupation. An Occ of 0 means any
    /// occupation. Returns an empty list when no rewards are set, without touching PlayerManager.
    /// </summary>
    public List<AcheiveRewarInfo> GetRewardInfo()
    {
        List<AcheiveRewarInfo> rewards = new List<AcheiveRewarInfo>();
        if (_rewardInfo.Count == 0) { return rewards; }
        // Needs MainPlayer to exist whenever rewards are present.
        int occ = UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation;
        for (int i = 0; i < _rewardInfo.Count; i++)
        {
            if (_rewardInfo[i].Occ == 0 || _rewardInfo[i].Occ == occ)
            {
                rewards.Add(_rewardInfo[i]);
            }
        }
        return rewards;
    }
}

[System.Serializable]
public class AcheiveRewarInfo
{
    [XmlAttribute("RewardIndex")]
    public int RewardIndex;
    [XmlAttribute("Occ")]
    public int Occ;
    [XmlAttribute("Count")]
    public int Count;
}

/// <summary>
/// Plain data holders; constructors set everything to zero or an empty string.
/// </summary>
public class Actives
{
    public int type;
    public int index;
    public int srtingID;
    public Actives()
    {
        type = 0;
        index = 0;
        srtingID = 0;
    }
}

public class Achieves
{
    public int type;
    public int idx;
    public int nReward;
    public int isSpecialDsp;
    public int scriptIdx;
    public int headID;
    public string scriptName;
    public Achieves()
    {
        headID = 0;
        type = 0;
        idx = 0;
        nReward = 0;
        isSpecialDsp = 0;
        scriptIdx = 0;
        scriptName = string.Empty;
    }
}

public class AchieveParams
{
    public int type;
    public int index;
    public int idx;
    public int scriptParams;
    public AchieveParams()
    {
        type = 0;
        index = 0;
        idx = 0;
        scriptParams = 0;
    }
}
