using System.Xml.Serialization;

/// <summary>
/// One level of a trade skill: the trade contribution (EML_FAMILYCONT) that reaching it costs.
/// </summary>
public class TradeSkillLevel
{
    [XmlAttribute("Lv")]
    public int Lv;
    [XmlAttribute("Cost")]
    public uint Cost;
}
