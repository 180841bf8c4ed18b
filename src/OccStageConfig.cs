using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The awakening table (DataManager.awakeStageList): the gems a refresh of the awakening chapter
/// costs, and the stages.
/// </summary>
[XmlRoot("OccStageConfig")]
public class OccStageConfig : ScriptableObject
{
    [XmlAttribute("FlashGem")]
    public int FlashGem;
    [XmlElement("Stage")]
    public List<OccstageupStageInfo> stages = new List<OccstageupStageInfo>();
}
