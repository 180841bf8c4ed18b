using System.Xml.Serialization;

/// <summary>
/// A type of the compose window and the string id of its name.
/// </summary>
[System.Serializable]
public class MyComposeUI
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Language")]
    public int Language;
}
