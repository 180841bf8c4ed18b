using System.Xml.Serialization;

/// <summary>
/// One genie level: the experience it takes to go up to the next.
/// </summary>
public class GenieLevelInfo
{
    [XmlAttribute("Level")]
    public uint Level;
    [XmlAttribute("Exp")]
    public uint Exp;
}
