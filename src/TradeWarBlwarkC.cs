using System.Xml.Serialization;

/// <summary>
/// One stronghold of the trade war (config): its id (the key of DataManager.battleResState), the
/// string id of its name and the original name of the role that stands for it on the map.
/// </summary>
public class TradeWarBlwarkC
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("OrgName")]
    public string OrgName = string.Empty;
}
