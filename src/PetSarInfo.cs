using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One star rank of a pet kind at a quality, in the pet table (DataManager.GetPetStarInfo): what
/// the rank-up to it costs, and the properties the pet has at it.
/// </summary>
public class PetSarInfo
{
    [XmlAttribute("Quality")]
    public uint Quality;
    /// <summary>
    /// The pet table index of the pet kind.
    /// </summary>
    [XmlAttribute("Index")]
    public uint Index;
    [XmlAttribute("Star")]
    public int Star;
    [XmlAttribute("gold")]
    public uint gold;
    [XmlElement("Consume")]
    public List<PetUpConsume> petUpConsume = new List<PetUpConsume>();
    [XmlElement("Pro")]
    public List<PropertyBase> pros = new List<PropertyBase>();
}
