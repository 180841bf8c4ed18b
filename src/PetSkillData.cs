using System.Xml.Serialization;

/// <summary>
/// A skill and its level: one of a pet's skills (PetData.PetCurSkill), or in the pet table one
/// skill a pet kind has and the top level it can reach there (OnePetInfo.skills).
/// </summary>
public class PetSkillData
{
    [XmlAttribute("ID")]
    public uint skillID;
    [XmlAttribute("Lv")]
    public uint skillLv;
}
