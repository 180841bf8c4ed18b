using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One reminder: its notification id, the string id of its text, the activity script the player
/// can switch it off by, and the times it fires.
/// </summary>
public class NotificationInfo
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("DescID")]
    public int DescID;
    [XmlAttribute("Script")]
    public string scriptStr = string.Empty;
    [XmlElement("Time")]
    public List<NotificationTime> timeList = new List<NotificationTime>();
}
