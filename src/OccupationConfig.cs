using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The occupation table (StreamingAssets/Occupation.xml): each occupation's name and portrait by
/// awakening stage.
/// </summary>
public class OccupationConfig
{
    [XmlElement("Occ")]
    public List<OccupationInfo> Items = new List<OccupationInfo>();
}
