using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Exchange rows are grouped into tables, each labelled by a text ID.
/// </summary>
[XmlRootAttribute("Root")]
public class MExConfig:ScriptableObject
{
    [XmlElementAttribute("Table")]
    public List<MexMaterials> ExMaterials = new List<MexMaterials>();
}
[System.Serializable]
[XmlRootAttribute("Table")]
public class MexMaterials
{
    [XmlAttribute("textnameid")]
    public int textnameid;
    [XmlElementAttribute("ExChange")]
    public List<MaterialExInfo> exList = new List<MaterialExInfo>();
}
[System.Serializable]
[XmlRootAttribute("ExChange")]
public class MaterialExInfo
{
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("srcindex")]
    public int srcindex;
    [XmlAttribute("costtype")]
    public int costtype;
    [XmlAttribute("costvalue")]
    public int costvalue;
    [XmlAttribute("dstindex")]
    public int dstindex;
}
