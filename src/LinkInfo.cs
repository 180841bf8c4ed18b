using System.Xml.Serialization;

/// <summary>
/// One way to obtain goods (a row of the link table, LinkConfig): its id, which the goods
/// table's LinkListStr lists, and the string id of its text.
/// </summary>
public class LinkInfo
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
}
