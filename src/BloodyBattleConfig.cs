using System.Xml.Serialization;

/// <summary>
/// The bloody battle copy's settings (MiscConfig.bloodyBattleInfo): its map, and the buff whose
/// stacks count its materials, with their icon.
/// </summary>
public class BloodyBattleConfig
{
    [XmlAttribute("MapID")]
    public int MapID;
    [XmlAttribute("BuffID")]
    public int BuffID;
    [XmlAttribute("Icon")]
    public string Icon = string.Empty;
}
