using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A pet kind's talent groups, in the pet table (OnePetInfo.petTalent).
/// </summary>
public class OnePetTalent
{
    [XmlElement("Group")]
    public List<PetTalentIInfo> groups = new List<PetTalentIInfo>();

    /// <summary>
    /// The talent group of that type (1 to 3); null when the pet kind has none.
    /// </summary>
    public PetTalentIInfo GetTalentInfo(int type)
    {
        return groups.Find(g => g.Type == type);
    }
}
