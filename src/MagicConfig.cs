using System.Xml.Serialization;

/// <summary>
/// The magic activity's settings (MiscConfig.magicInfo): the activity it runs as.
/// </summary>
public class MagicConfig
{
    [XmlAttribute("ActiveID")]
    public int ActiveID;
}
