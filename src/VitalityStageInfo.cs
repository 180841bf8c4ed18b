using System.Xml.Serialization;

/// <summary>
/// One reward stage of daily vitality, by its index.
/// </summary>
[System.Serializable]
public class VitalityStageInfo
{
    [XmlAttribute("Index")]
    public int Index;
}
