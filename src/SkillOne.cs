using System.Xml.Serialization;

/// <summary>
/// A skill of the skill table (the table bundle's "skill", SkillConfig): its id and icon.
/// </summary>
public class SkillOne
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Icon")]
    public string IconName = string.Empty;
    /// <summary>
    /// String ids of its name, of where it comes from, and of the medal level it needs (the skill
    /// preview, UISkillPreview).
    /// </summary>
    [XmlAttribute("NameID")]
    public int SkillName;
    [XmlAttribute("FromNameID")]
    public int SkillFName;
    [XmlAttribute("MedalLvStringID")]
    public int MedalLvStringID;
    /// <summary>
    /// Its levels' descriptions.
    /// </summary>
    [XmlElement("Levels")]
    public SkillLvSet skilllvSet = new SkillLvSet();
}
