using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The ride table: the mount's levels and its looks.
/// </summary>
[XmlRoot("RideConfig")]
public class RideConfig : ScriptableObject
{
    [XmlElement("Level")]
    public List<RideLevelInfo> levels = new List<RideLevelInfo>();
    [XmlElement("Illusion")]
    public List<RideIllsionInfo> illusions = new List<RideIllsionInfo>();
}
