using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
[XmlRootAttribute("Root")]
public class LegendConfig : ScriptableObject
{
    /// <summary>
    /// Properties are grouped by quality, then by slot. No lookup helper exists, so callers search
    /// the lists themselves.
    /// </summary>
    [XmlElementAttribute("LegendPurple")]
    public List<LegendPurple> quaList = new List<LegendPurple>();
}
[System.Serializable]
public class LegendPurple
{
    [XmlAttribute("Quality")]
    public int Quality;
    [XmlElementAttribute("List")]
    public List<LegendEPos> lep = new List<LegendEPos>();
}

[System.Serializable]
public class LegendEPos
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlElementAttribute("Property")]
    public List<PropertyBase> proList = new List<PropertyBase>();
}
