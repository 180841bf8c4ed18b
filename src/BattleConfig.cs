using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle settings; BattleInfo repeats as sibling elements, while level segments and reward appear
/// once.
/// </summary>
[XmlRoot("Root")]
public class BattleConfig : UnityEngine.ScriptableObject
{
    [XmlElement("BattleInfo")]
    public List<BattleInfo> list = new List<BattleInfo>();
    [XmlElement("LevelSegList")]
    public BattleLvSet LvlSet = new BattleLvSet();
    [XmlElement("Reward")]
    public BattleReward reward = new BattleReward();
}
