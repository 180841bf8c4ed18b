using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The currency table: StreamingAssets/CurrencyConfig.xml.
/// </summary>
[XmlRoot("CurrencyConfig")]
public class CurrencyConfig
{
    [XmlElement("Currency")]
    public List<CurrencyInfo> Items = new List<CurrencyInfo>();
}
