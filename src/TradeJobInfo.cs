using System.Xml.Serialization;

/// <summary>
/// A job (post) in a trade (family) of the trade table (TradeConfig.jobs): its number and the
/// string id of its name.
/// </summary>
[System.Serializable]
public class TradeJobInfo
{
    [XmlAttribute("Job")]
    public int Job;
    [XmlAttribute("NameID")]
    public int NameID;
}
