using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A bonus of a suit: the properties it gives once Count pieces of the suit are worn.
/// </summary>
public class SuitCountInfo
{
    [XmlAttribute("Count")]
    public int Count;
    [XmlElement("Pro")]
    public List<PropertyBase> pros = new List<PropertyBase>();
}
