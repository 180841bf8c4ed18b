using System.Xml.Serialization;

/// <summary>
/// A property a recast can give, by its type.
/// </summary>
[System.Serializable]
public class RecastProperty
{
    [XmlAttribute("Type")]
    public int Type;
}
