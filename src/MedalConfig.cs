using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The medal table: one Medal element per medal (DataManager.medalInfo).
/// </summary>
[XmlRoot("MedalConfig")]
public class MedalConfig : ScriptableObject
{
    [XmlElement("Medal")]
    public List<MedalInfo> medals = new List<MedalInfo>();
}
