using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One trade skill (config): its id, the string ids of the property it raises (NameIndex), of its
/// name and of its description, its icon, its top level, the base value of its property and the
/// cost of each level.
/// </summary>
public class TradeSkillInfo
{
    [XmlAttribute("Skillid")]
    public int Skillid;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("SkillNameIndex")]
    public int SkillNameIndex;
    [XmlAttribute("DescID")]
    public int DescID;
    [XmlAttribute("IconName")]
    public string IconName = string.Empty;
    [XmlAttribute("MaxLevel")]
    public int MaxLevel;
    [XmlAttribute("BasePro")]
    public int BasePro;
    [XmlElement("Level")]
    public List<TradeSkillLevel> Levels = new List<TradeSkillLevel>();
}
