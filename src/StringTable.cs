using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The game's text in one language: each string under its id.
/// </summary>
public class StringTable
{
    [XmlElement("S")]
    public List<StringItem> Items = new List<StringItem>();
}

public class StringItem
{
    [XmlAttribute]
    public int ID;
    [XmlText]
    public string Text;
}
