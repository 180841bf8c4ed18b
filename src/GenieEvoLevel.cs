using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One level of a genie evolution form: the evolution experience it takes to go up to the next,
/// and the properties the form gives at it.
/// </summary>
public class GenieEvoLevel
{
    [XmlAttribute("Level")]
    public uint Level;
    [XmlAttribute("Exp")]
    public uint Exp;
    [XmlElement("Pro")]
    public List<PropertyBase> pros = new List<PropertyBase>();
}
