using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The map table, from the table bundle's "map" (SceneManager.MapList).
/// </summary>
[XmlRoot("Root")]
public class MapConfig : UnityEngine.ScriptableObject
{
    [XmlElement("Map")]
    public List<MapRegion> maps = new List<MapRegion>();
}
