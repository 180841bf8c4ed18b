using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRoot("Root")]
public class ArenaPVPConfig : UnityEngine.ScriptableObject
{
    [XmlElement("PvpInfo")]
    public ArenaPVPInfo info = new ArenaPVPInfo();
    [XmlArray("DayReward")]
    [XmlArrayItem(ElementName = "List", IsNullable = true, Type = typeof(ArenaPVPReward))]
    public List<ArenaPVPReward> dayRewardList = new List<ArenaPVPReward>();
    /// <summary>
    /// Reuses the arena reward set under the same element name for the weekly rewards.
    /// </summary>
    [XmlElement("ArenaReward")]
    public ArenaRewardSet arenaWeekReward = new ArenaRewardSet();
}


[System.Serializable]
[XmlRoot("PvpInfo")]
public class ArenaPVPInfo
{
    [XmlAttribute("mapid")]
    public int mapid;
    [XmlAttribute("lasttime")]
    public int lasttime;
    [XmlAttribute("target")]
    public int target;
    [XmlElement("Times")]
    public BattleTimes time = new BattleTimes();
}

[System.Serializable]
[XmlRoot("DayReward")]
public class ArenaPVPReward
{
    [XmlAttribute("wincount")]
    public int wincount;
    [XmlAttribute("expgoods")]
    public int expgoods;
    [XmlAttribute("pow")]
    public float pow;
    [XmlAttribute("factor")]
    public int factor;
    [XmlElement("Reward")]
    public List<ArenaReward> rewardList = null;

    /// <summary>
    /// The getter can add an item: if no reward has index expgoods, it appends one whose count
    /// depends on level. Example: level 10, pow 2, factor 3 gives 300. It is added once, so later
    /// level changes are not reflected.
    /// </summary>
    public List<ArenaReward> RewardList
    {
        get
        {
            for (int i = 0; i < rewardList.Count; i++)
            {
                if (rewardList[i].index == expgoods)
                {
                    return rewardList;
                }
            }
            ArenaReward reward = new ArenaReward();
            reward.index = expgoods;
            // The float result is truncated to int before it is stored in the long count.
            reward.count = (int)(Mathf.Pow((float)UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel, pow) * factor);
            rewardList.Add(reward);
            return rewardList;
        }
    }
}
