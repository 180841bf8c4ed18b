using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The root is MallList, holding a flat list of shop categories.
/// </summary>
[XmlRootAttribute("MallList")]
public class MallConfig : ScriptableObject {

    [XmlElementAttribute("MallType")]
    public List<MallType> list = new List<MallType>();
}
[System.Serializable]
[XmlRootAttribute("MallType")]
public class MallType
{
    [XmlAttribute("type")]
    public int type;
    [XmlAttribute("StringID")]
    public int StringID;
}
