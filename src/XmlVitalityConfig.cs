using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The daily vitality table: the daily goals, and the reward stages with the most points a day
/// gives.
/// </summary>
[XmlRoot("Vitality")]
public class XmlVitalityConfig : ScriptableObject
{
    [XmlElement("Goal")]
    public List<VitalityInfo> vitalitys = new List<VitalityInfo>();
    [XmlElement("Stages")]
    public VitalityStage vstage = new VitalityStage();
}
