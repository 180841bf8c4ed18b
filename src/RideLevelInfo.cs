using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A level of the mount (the ride table's Level rows): its rank and level within the rank, its
/// name, the experience to the next level and the goods that give it, and the properties the
/// mount adds at it.
/// </summary>
public class RideLevelInfo
{
    /// <summary>
    /// The mount level (Player.myRideLevel).
    /// </summary>
    [XmlAttribute("Level")]
    public uint Level;
    [XmlAttribute("Rank")]
    public int Rank;
    /// <summary>
    /// The level within the rank, as shown.
    /// </summary>
    [XmlAttribute("SLevel")]
    public int SLevel;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    /// <summary>
    /// The experience to the next level; 0 at the highest level.
    /// </summary>
    [XmlAttribute("MaxPoint")]
    public int MaxPoint;
    /// <summary>
    /// The goods (table Index) a level-up uses, and how many.
    /// </summary>
    [XmlAttribute("Stuffid")]
    public int Stuffid;
    [XmlAttribute("StuffCount")]
    public int StuffCount;
    /// <summary>
    /// The level at which the mount reaches its next rank.
    /// </summary>
    [XmlAttribute("UpRankLv")]
    public int UpRankLv;
    [XmlElement("Pro")]
    public List<PropertyBase> proList = new List<PropertyBase>();

    /// <summary>
    /// The value the level adds to the property of that type; 0 for a property it does not add.
    /// </summary>
    public int getProValueByIndex(int type)
    {
        PropertyBase pro = proList.Find(p => p.Type == type);
        return pro == null ? 0 : pro.Value;
    }
}
