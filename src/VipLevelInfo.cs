using System.Xml.Serialization;

/// <summary>
/// A VIP level of the VIP level table and the VIP value that reaches it.
/// </summary>
public class VipLevelInfo
{
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("Value")]
    public int Value;
}
