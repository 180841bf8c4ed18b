using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A VIP level of the VIP level table, the VIP value that reaches it and the privileges it gives.
/// </summary>
public class VipLevelInfo
{
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("Value")]
    public int Value;
    [XmlElement("Privilege")]
    public List<VipPrivilegeCount> privileges = new List<VipPrivilegeCount>();
}
