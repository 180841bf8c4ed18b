using System.Xml.Serialization;

/// <summary>
/// One start time of an activity: weekday (0 Sunday, -1 every day), hour and minute; all three -1
/// opens it the whole day.
/// </summary>
public class TimeInfo
{
    [XmlAttribute("Week")]
    public int Week;
    [XmlAttribute("Hour")]
    public int Hour;
    [XmlAttribute("Min")]
    public int Min;
    /// <summary>
    /// Kind of tip shown while this slot is near or running; 0 for none.
    /// </summary>
    [XmlAttribute("IsTips")]
    public int IsTips;
}
