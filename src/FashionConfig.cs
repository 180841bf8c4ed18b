using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The fashion table: StreamingAssets/FashionConfig.xml, the fashions the wardrobe lists and the
/// recipes that make fashions from fragments.
/// </summary>
[XmlRoot("FashionConfig")]
public class FashionConfig
{
    [XmlElement("Fashion")]
    public List<FashionInfo> fashions = new List<FashionInfo>();
    [XmlElement("Compose")]
    public List<FashionCompos> fashionCompose = new List<FashionCompos>();
}
