using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The elder table: one Elder element per elder (DataManager.elderList).
/// </summary>
[XmlRoot("ElderConfig")]
public class ElderConfig : ScriptableObject
{
    [XmlElement("Elder")]
    public List<ElderInfo> elders = new List<ElderInfo>();
}
