using System.Xml.Serialization;

/// <summary>
/// One daily vitality goal: the script value that counts it, the string id of its name, and
/// whether it can be done only once a day (IsOneGet 1).
/// </summary>
[System.Serializable]
public class VitalityInfo
{
    [XmlAttribute("ScriptEnum")]
    public int ScriptEnum;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("IsOneGet")]
    public int IsOneGet;
    /// <summary>
    /// The string id of the goal's title (the trade activity list shows it beside StringID's
    /// text), the points it gives, the times it takes, and the way to where it is done.
    /// </summary>
    [XmlAttribute("TextID")]
    public int TextID;
    [XmlAttribute("Point")]
    public int Point;
    [XmlAttribute("FinalValue")]
    public int FinalValue;
    [XmlElement("GoWay")]
    public GoWayInfo goInfo;
}
