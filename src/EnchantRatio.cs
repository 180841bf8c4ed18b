using System.Xml.Serialization;

/// <summary>
/// How a scheme's quality scales its enchant (the enchant table's Ratio rows): Gold scales the
/// gold cost (ratio type 1), Prop the success chances (type 2).
/// </summary>
public class EnchantRatio
{
    [XmlAttribute("Quality")]
    public int Quality;
    [XmlAttribute("Gold")]
    public float Gold;
    [XmlAttribute("Prop")]
    public float Prop;
}
