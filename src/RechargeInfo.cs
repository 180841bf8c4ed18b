using System.Xml.Serialization;

/// <summary>
/// One product of the recharge table: its store id, the name and description shown, its price
/// and the gems it gives.
/// </summary>
public class RechargeInfo
{
    [XmlAttribute("ProductName")]
    public string productName = string.Empty;
    [XmlAttribute("ShowName")]
    public string productShowName = string.Empty;
    [XmlAttribute("ShowDesc")]
    public string productShowDesc = string.Empty;
    [XmlAttribute("Price")]
    public float price;
    [XmlAttribute("GemNum")]
    public int GemNum;
}
