using System.Xml.Serialization;

/// <summary>
/// The enchant cost and chance for schemes of one level (the enchant table's Level rows): the
/// gold and gems it costs and the success chance, in percent, of gold alone and the extra of gems.
/// </summary>
public class EnchantLevel
{
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("BaseGold")]
    public int BaseGold;
    [XmlAttribute("BaseGem")]
    public int BaseGem;
    [XmlAttribute("GoldProp")]
    public float GoldProp;
    [XmlAttribute("GemProp")]
    public float GemProp;
}
