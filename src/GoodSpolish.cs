using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The equipment recast table: its cost, the quality of a recast value by its ratio, the level
/// each slot opens at, and the properties a recast can give.
/// </summary>
[XmlRoot("Recast")]
public class GoodSpolish : ScriptableObject
{
    [XmlElement("Cost")]
    public GoodRecastCostInfo grci = new GoodRecastCostInfo();
    [XmlElement("Quality")]
    public List<RecastQualityInfo> grqi = new List<RecastQualityInfo>();
    [XmlElement("Pos")]
    public List<RecastPosInfo> rpi = new List<RecastPosInfo>();
    [XmlElement("Property")]
    public List<RecastProperty> proList = new List<RecastProperty>();

    /// <summary>
    /// Called once the table is read. The table keeps nothing beyond its lists, so there is
    /// nothing to free.
    /// </summary>
    public void Dispose()
    {
    }
}
