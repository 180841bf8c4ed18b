using System.Xml.Serialization;

/// <summary>
/// One level of a rune (TotemRuneInfo): the property value it adds and the rune essence
/// (EMoneyList.EML_RUNESS) the next level costs; 0 at the top level.
/// </summary>
public class RuneLevelInfo
{
    [XmlAttribute("Lv")]
    public int level;
    [XmlAttribute("AddValue")]
    public int addvalue;
    [XmlAttribute("NextExp")]
    public int nextExp;
}
