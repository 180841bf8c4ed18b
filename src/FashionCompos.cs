using System.Xml.Serialization;

/// <summary>
/// A recipe making a fashion from fragments: the fashion made (TargetIndex, for TargetDay days),
/// the recipe's name, the fragment goods (its original name and table index) and how many it
/// takes, the price of the making, and the occupation the recipe is for.
/// </summary>
public class FashionCompos
{
    [XmlAttribute("TargetIndex")]
    public uint TargetIndex;
    [XmlAttribute("TargetDay")]
    public int TargetDay;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("OrcName")]
    public string OrcName = string.Empty;
    [XmlAttribute("MaterialIndex")]
    public int MaterialIndex;
    [XmlAttribute("MaterialCount")]
    public int MaterialCount;
    [XmlAttribute("Price")]
    public uint Price;
    [XmlAttribute("PriceType")]
    public int PriceType;
    [XmlAttribute("OccLimit")]
    public int OccLimit;
}
