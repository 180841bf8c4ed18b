using System.Xml.Serialization;

/// <summary>
/// The bonus (percent) a trade skill of that level gives; the same for every trade skill.
/// </summary>
public class TradeSkillPro
{
    [XmlAttribute("Lv")]
    public int Lv;
    [XmlAttribute("Pro")]
    public int Pro;
}
