using System.Xml.Serialization;

/// <summary>
/// What the left panel shows on a special map in place of quests and team: the number of text
/// lines (0 for none) and the string id of each.
/// </summary>
public class LeftSpecialShowInfo
{
    [XmlAttribute("LabNum")]
    public int LabNum;
    [XmlAttribute("LabDes1")]
    public int LabDes1;
    [XmlAttribute("LabDes2")]
    public int LabDes2;
}
