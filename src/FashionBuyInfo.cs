using System.Xml.Serialization;

/// <summary>
/// One way to buy a fashion: for tDay days (DayIndex the string id of its name), at Price of the
/// currency type PriceType.
/// </summary>
public class FashionBuyInfo
{
    [XmlAttribute("Day")]
    public int tDay;
    [XmlAttribute("DayIndex")]
    public int DayIndex;
    [XmlAttribute("Price")]
    public uint Price;
    [XmlAttribute("PriceType")]
    public int PriceType;
}
