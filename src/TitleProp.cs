using System.Xml.Serialization;

/// <summary>
/// One property a title gives: its group (ClassType; 0 the properties counted in the owned
/// titles' totals), property type and value.
/// </summary>
public class TitleProp
{
    [XmlAttribute("ClassType")]
    public int ClassType;
    [XmlAttribute("Type")]
    public int type;
    [XmlAttribute("Value")]
    public int Value;
}
