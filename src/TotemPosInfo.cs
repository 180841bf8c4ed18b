using System.Xml.Serialization;

/// <summary>
/// A rune slot (groove) of the totem table (TotemCon): the thousand-tower floor the player must
/// have passed to open it.
/// </summary>
public class TotemPosInfo
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlAttribute("LevelLimit")]
    public int LevelLimit;
}
