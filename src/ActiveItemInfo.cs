using System.Xml.Serialization;

/// <summary>
/// One tab of the activity list: its index and the ids of the activities it shows, separated by
/// full-width commas.
/// </summary>
public class ActiveItemInfo
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("ActiveSList")]
    public string ActiveSList = string.Empty;
}
