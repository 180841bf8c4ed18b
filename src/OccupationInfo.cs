using System.Xml.Serialization;

/// <summary>
/// One occupation at one awakening stage: the string id of its name and its portrait sprite.
/// </summary>
public class OccupationInfo
{
    [XmlAttribute]
    public int Occupation;
    [XmlAttribute]
    public int Stage;
    [XmlAttribute]
    public int NameID;
    [XmlAttribute]
    public string HeadIcon = string.Empty;
}
