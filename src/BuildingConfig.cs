using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The building table: each building and its levels.
/// </summary>
[XmlRoot("Building")]
public class BuildingConfig : ScriptableObject
{
    [XmlElement("Build")]
    public List<BuildingBase> BuildBase = new List<BuildingBase>();
}
