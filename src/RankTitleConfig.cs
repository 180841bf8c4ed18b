using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The rank titles' settings (MiscConfig.rankInfo).
/// </summary>
public class RankTitleConfig
{
    /// <summary>
    /// The hour (server time) at which the titles are given out again each day.
    /// </summary>
    [XmlAttributeAttribute("Hour")]
    public int Hour;
    /// <summary>
    /// The titles, in the order the title panel lists them.
    /// </summary>
    [XmlElementAttribute("Info")]
    public List<RankTitleInfo> rankInfo = new List<RankTitleInfo>();
}
