using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The reward stages of daily vitality, and the most points a day gives.
/// </summary>
[System.Serializable]
public class VitalityStage
{
    [XmlAttribute("MaxGoal")]
    public int MaxGoal;
    [XmlElement("Stage")]
    public List<VitalityStageInfo> stages = new List<VitalityStageInfo>();
}
