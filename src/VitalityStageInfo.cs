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
    /// <summary>
    /// Above 0 when the stage's reward is limited by trade job (its tip only shows then), and
    /// where the stage sits along the progress bar (x).
    /// </summary>
    [XmlAttribute("JobLimit")]
    public int JobLimit;
    [XmlAttribute("PosX")]
    public int PosX;
}
