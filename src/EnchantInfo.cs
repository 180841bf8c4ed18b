using System.Xml.Serialization;

/// <summary>
/// One enchant entry of a goods in the goods table (its Enchant elements): the addon property the
/// enchant gives.
/// </summary>
[System.Serializable]
public class EnchantInfo
{
    [XmlAttribute("Type")]
    public int Type;
}
