using System.Xml.Serialization;

/// <summary>
/// One level of a skill (DataManager.GetSkillLVInfo): its name, its description (a template
/// filled from DescInfo's values, split on a full-width comma) and what reaching it takes.
/// </summary>
public class Skill_Lv
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("LevelDesc")]
    public int LevelDesc;
    [XmlAttribute("DescInfo")]
    public string DescInfo = string.Empty;
    [XmlAttribute("SkillUpDesc")]
    public int SkillUpDesc;
}
