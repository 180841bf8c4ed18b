using System.Xml.Serialization;

/// <summary>
/// The skill an awakening stage changes for one occupation: the skill before and after.
/// </summary>
public class OccstageupStageSkill
{
    [XmlAttribute("Occupation")]
    public int Occupation;
    [XmlAttribute("BeforeID")]
    public int BeforeID;
    [XmlAttribute("AfterID")]
    public int AfterID;
}
