using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A soul (精魄) the mount (Type 1) or the genie (Type 2) can take: the goods it is and the
/// properties each one taken adds.
/// </summary>
public class RideGenieSoul
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("ID")]
    public uint ID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    /// <summary>
    /// The goods table Index of the soul goods.
    /// </summary>
    [XmlAttribute("GoodIndex")]
    public int GoodIndex;
    [XmlElement("Pro")]
    public List<PropertyBase> pros = new List<PropertyBase>();
}
