using System.Xml.Serialization;

/// <summary>
/// A requirement to fight an elder's boss (ElderInfo.commands), with the string id of its text.
/// Type below 13: wear equipment at least as good (step level and quality) as the goods of table
/// Index myValue, in that goods' slot; 13: the weapon's upgrade level at least myValue; 14: the
/// cuirass's; 15: the genie's level at least myValue.
/// </summary>
public class ElderCommandInfo
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("DescID")]
    public int DescID;
    [XmlAttribute("Value")]
    public int myValue;
}
