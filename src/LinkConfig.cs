using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The table of ways to obtain goods (the config tables' "link").
/// </summary>
[XmlRoot("Link")]
public class LinkConfig : ScriptableObject
{
    [XmlElement("LinkInfo")]
    public List<LinkInfo> links = new List<LinkInfo>();
}
