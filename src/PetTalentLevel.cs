using System.Xml.Serialization;

/// <summary>
/// One level of a pet talent (DataManager.GetPetTalentLevelInfo): the talent points it takes,
/// and the quality, and at that quality the star rank, the pet must have.
/// </summary>
public class PetTalentLevel
{
    [XmlAttribute("Lv")]
    public int Lv;
    [XmlAttribute("point")]
    public int point;
    [XmlAttribute("condquality")]
    public int condquality;
    [XmlAttribute("condrank")]
    public int condrank;
}
