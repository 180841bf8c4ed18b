using System.Xml.Serialization;

/// <summary>
/// A privilege a VIP level gives (MyVip.GetVipCountByIndex): its index and how many of it.
/// </summary>
public class VipPrivilegeCount
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("Count")]
    public int Count;
}
