using System.Xml.Serialization;

/// <summary>
/// One reward stage of daily vitality, by its index: the points it takes and its reward.
/// </summary>
[System.Serializable]
public class VitalityStageInfo
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("Goal")]
    public int Goal;
    [XmlElement("Reward")]
    public VitalityReward areward = new VitalityReward();
}
