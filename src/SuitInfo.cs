using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A suit, from the suit table: its name, how many pieces it has, its kind (BaseTYPE 1: the suit
/// a rebuild gives, 2: the suit a conversion gives) and its bonuses by pieces worn (scil).
/// </summary>
public class SuitInfo
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("MaxSuitCount")]
    public int MaxSuitCount;
    [XmlAttribute("BaseTYPE")]
    public int BaseTYPE;
    [XmlElement("Bonus")]
    public List<SuitCountInfo> scil = new List<SuitCountInfo>();
}

namespace Message { }
