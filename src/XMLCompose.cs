using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The compose table: the names of the compose window's types, and the recipes.
/// </summary>
[XmlRoot("Compose")]
public class XMLCompose : ScriptableObject
{
    [XmlElement("UI")]
    public List<MyComposeUI> mc_uis = new List<MyComposeUI>();
    [XmlElement("Recipe")]
    public List<MyCompose> composes = new List<MyCompose>();
}
