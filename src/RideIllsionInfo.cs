using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A look of the mount (the ride table's Illusion rows), one per rank: its name and model, the
/// rank and level that open it, and the properties the mount adds at that rank.
/// </summary>
public class RideIllsionInfo
{
    [XmlAttribute("Rank")]
    public int Rank;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("ModelID")]
    public int ModelID;
    [XmlAttribute("ModelPosY")]
    public float ModelPosY;
    [XmlAttribute("ModelScale")]
    public float ModelScale = 1f;
    /// <summary>
    /// The rank and the level the mount opens the look at.
    /// </summary>
    [XmlAttribute("GetRank")]
    public int GetRank;
    [XmlAttribute("GetLv")]
    public int GetLv;
    [XmlElement("Pro")]
    public List<PropertyBase> proList = new List<PropertyBase>();

    /// <summary>
    /// The value the rank adds to the property of that type; 0 for a property it does not add.
    /// </summary>
    public int getProValueByIndex(int type)
    {
        PropertyBase pro = proList.Find(p => p.Type == type);
        return pro == null ? 0 : pro.Value;
    }
}
