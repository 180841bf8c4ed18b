using System.Xml.Serialization;

/// <summary>
/// One talent group of a pet kind (OnePetTalent.GetTalentInfo): its two talents, of which the
/// pet learns one, and the quality, and at that quality the star rank, that opens the group.
/// </summary>
public class PetTalentIInfo
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("SID1")]
    public uint SID1;
    [XmlAttribute("SID2")]
    public uint SID2;
    [XmlAttribute("OpenQuality")]
    public int OpenQuality;
    [XmlAttribute("OpenStar")]
    public int OpenStar;
}
