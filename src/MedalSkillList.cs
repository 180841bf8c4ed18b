using System.Xml.Serialization;

/// <summary>
/// A skill a medal opens (MedalInfo.myMadalSkillList) and the medal level it opens at.
/// </summary>
public class MedalSkillList
{
    [XmlAttribute("SkillID")]
    public int SkillID;
    [XmlAttribute("LvLimits")]
    public int LvLimits;
}
