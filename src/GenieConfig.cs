using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The genie table: StreamingAssets/GenieConfig.xml, the genie's levels, its evolution forms
/// and the mount's and the genie's souls.
/// </summary>
[XmlRoot("Genie")]
public class GenieConfig
{
    [XmlElement("Level")]
    public List<GenieLevelInfo> levels = new List<GenieLevelInfo>();
    [XmlElement("Evo")]
    public List<GenieEvo> evos = new List<GenieEvo>();
    [XmlElement("Soul")]
    public List<RideGenieSoul> souls = new List<RideGenieSoul>();
}
