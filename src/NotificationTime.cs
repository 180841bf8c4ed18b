using System.Xml.Serialization;

/// <summary>
/// A time a reminder fires: weekday (0 Sunday; negative for every day), hour and minute.
/// </summary>
public class NotificationTime
{
    [XmlAttribute("WeekDay")]
    public int WeekDay;
    [XmlAttribute("Hour")]
    public int Hour;
    [XmlAttribute("Minite")]
    public int Minite;
}
