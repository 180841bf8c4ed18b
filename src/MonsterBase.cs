using System.Xml.Serialization;

/// <summary>
/// A monster of the monster table, as the mini map's monster marks read it: when its mark shows.
/// </summary>
[System.Serializable]
public class MonsterBase
{
    [XmlAttribute("OrgName")]
    public string OrgName = string.Empty;
    [XmlElement("Show")]
    public MonsterShowCheck checkShowByVar = new MonsterShowCheck();
}
