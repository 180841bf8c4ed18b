using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The boss window's table (DataManager.bossConfig): the XW boss's entries a day, the world
/// bosses' most tiredness, the bosses, and what each XW entry of the day costs.
/// </summary>
[XmlRoot("BossConfig")]
public class BossConfig : ScriptableObject
{
    [XmlAttribute("EnterXWNum")]
    public int EnterXWNum;
    [XmlAttribute("WorldBossMaxTired")]
    public int WorldBossMaxTired;
    [XmlElement("Boss")]
    public List<MyBossInfo> bosses = new List<MyBossInfo>();
    [XmlElement("XWCost")]
    public List<XWCostInfo> xwCosts = new List<XWCostInfo>();
}
