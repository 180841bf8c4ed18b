using System.Xml.Serialization;

/// <summary>
/// One level of a building.
/// </summary>
[System.Serializable]
public class BuildingBaseLv
{
    [XmlAttribute("Lv")]
    public int Lv;
}
