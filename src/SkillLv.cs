using System.Xml.Serialization;

/// <summary>
/// A level of a skill: the string id of its description's format, and the values that fill it,
/// separated by full-width commas.
/// </summary>
public class SkillLv
{
    [XmlAttribute("DescID")]
    public int LevelDesc;
    [XmlAttribute("DescInfo")]
    public string DescInfo = string.Empty;
}
