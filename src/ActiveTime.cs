using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// An activity's start times.
/// </summary>
public class ActiveTime
{
    [XmlElement("timeinfo")]
    public List<TimeInfo> timeinfo = new List<TimeInfo>();
}
