using System.Xml.Serialization;

/// <summary>
/// The reward of a daily vitality stage: the goods (table Index) it gives; 0 for none.
/// </summary>
[System.Serializable]
public class VitalityReward
{
    [XmlAttribute("GoodIndex")]
    public int GoodIndex;
}
