using System.Xml.Serialization;

/// <summary>
/// The quality a recast value has when its ratio is within MinRatio and MaxRatio.
/// </summary>
[System.Serializable]
public class RecastQualityInfo
{
    [XmlAttribute("MinRatio")]
    public int MinRatio;
    [XmlAttribute("MaxRatio")]
    public int MaxRatio;
    [XmlAttribute("Quality")]
    public int Quality;
}
