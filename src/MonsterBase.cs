using System.Xml.Serialization;

/// <summary>
/// A monster of the monster table, as the mini map's monster marks read it: when its mark shows.
/// </summary>
[System.Serializable]
public class MonsterBase
{
    [XmlAttribute("OrgName")]
    public string OrgName = string.Empty;
    /// <summary>
    /// The monster's id and the string id of the name it shows.
    /// </summary>
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("NameID")]
    public int NameID;
    [XmlElement("Show")]
    public MonsterShowCheck checkShowByVar = new MonsterShowCheck();
}
