using System.Xml.Serialization;

/// <summary>
/// A property a medal adds (MedalInfo.medalProperty): the property (its index in the property
/// table) and where its value is in each level's values.
/// </summary>
public class MedalProperty
{
    [XmlAttribute("ProIndex")]
    public int proIndex;
    [XmlAttribute("ValueIndex")]
    public int ValueIndex;
}
