using System.Xml.Serialization;

/// <summary>
/// One thing a pet's star rank-up uses up (PetSarInfo.petUpConsume): count of a goods (suffid),
/// or a pet of a kind (petindex) with at least the star rank, quality and level given.
/// </summary>
public class PetUpConsume
{
    /// <summary>
    /// The goods index used up; 0 when a pet is used up.
    /// </summary>
    [XmlAttribute("suffid")]
    public int suffid;
    [XmlAttribute("count")]
    public uint count;
    /// <summary>
    /// The pet table index of the pet used up; 0 when a goods is used up.
    /// </summary>
    [XmlAttribute("petindex")]
    public uint petindex;
    [XmlAttribute("petRank")]
    public int petRank;
    [XmlAttribute("PetQuality")]
    public int PetQuality;
    [XmlAttribute("PetLevel")]
    public int PetLevel;
    /// <summary>
    /// String id of the name of the pet used up, as the tips show it.
    /// </summary>
    [XmlAttribute("petShowName")]
    public int petShowName;
}
