using System.Xml.Serialization;

/// <summary>
/// A script value of the player (Name) and the value it must have.
/// </summary>
[System.Serializable]
public class MonsterCheckVar
{
    [XmlAttribute("Name")]
    public string Name = string.Empty;
    [XmlAttribute("Value")]
    public string _Value = string.Empty;
}
