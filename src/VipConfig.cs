using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The VIP level table (MyVip.SetData): each level and the VIP value it takes.
/// </summary>
[XmlRoot("VipConfig")]
public class VipConfig
{
    [XmlElement("Vip")]
    public List<VipLevelInfo> levels = new List<VipLevelInfo>();
}
