using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The pet table (the table bundle's "pet"): the feeds, the pet kinds, their star ranks, the
/// talents and the pet skills' levels.
/// </summary>
[XmlRoot("Pet")]
public class PetConfig : ScriptableObject
{
    [XmlElement("Feed")]
    public List<PetFeed> feeds = new List<PetFeed>();
    [XmlElement("Info")]
    public List<OnePetInfo> infos = new List<OnePetInfo>();
    [XmlElement("Star")]
    public List<PetSarInfo> stars = new List<PetSarInfo>();
    [XmlElement("Talent")]
    public List<PetTalentInfo> talents = new List<PetTalentInfo>();
    [XmlElement("SkillLv")]
    public List<Skill_Lv> skills = new List<Skill_Lv>();
}
