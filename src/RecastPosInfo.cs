using System.Xml.Serialization;

/// <summary>
/// The level at which a recast slot opens.
/// </summary>
[System.Serializable]
public class RecastPosInfo
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlAttribute("OpenLv")]
    public int OpenLv;
}
