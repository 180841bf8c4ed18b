using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The wing refine table (DataManager.GetWingRefineInfo).
/// </summary>
[XmlRoot("WingRefine")]
public class XMLWingRefine : ScriptableObject
{
    [XmlElement("Wing")]
    public List<WingRefineInfo> wings = new List<WingRefineInfo>();
}
