using System.Xml.Serialization;

/// <summary>
/// One rank title of the title panel (MiscConfig's RankTitle, UIRankTitle): its name and what it
/// takes and gives.
/// </summary>
public class RankTitleInfo
{
    [XmlAttributeAttribute("ID")]
    public int ID;
    /// <summary>
    /// String id of the title's name.
    /// </summary>
    [XmlAttributeAttribute("NameID")]
    public int NameID;
    /// <summary>
    /// String id of what the title takes and gives.
    /// </summary>
    [XmlAttributeAttribute("DesID")]
    public int DesID;
}
