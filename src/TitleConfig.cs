using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The title table: StreamingAssets/TitleConfig.xml, every title the title window lists.
/// </summary>
[XmlRoot("TitleConfig")]
public class TitleConfig
{
    [XmlElement("Title")]
    public List<RoleTitleInfo> titles = new List<RoleTitleInfo>();
}
