using System.Xml.Serialization;

/// <summary>
/// What the XW boss's nth entry of the day costs (BossConfig): that many (stuffCout) of the goods
/// stuffID.
/// </summary>
public class XWCostInfo
{
    [XmlAttribute("Num")]
    public int Num;
    [XmlAttribute("stuffID")]
    public int stuffID;
    [XmlAttribute("stuffCout")]
    public int stuffCout;
}
