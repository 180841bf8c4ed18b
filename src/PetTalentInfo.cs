using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A pet talent and its levels, in the pet table (DataManager.GetPetTalentInfo).
/// </summary>
public class PetTalentInfo
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlElement("Level")]
    public List<PetTalentLevel> petTLevel = new List<PetTalentLevel>();
}
