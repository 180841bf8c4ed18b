using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The enchant table (DataManager.GetEnchantLv, GetEnchantRatio): costs and chances by scheme
/// level, and their scaling by scheme quality.
/// </summary>
[XmlRoot("Enchant")]
public class XMLEnchant : ScriptableObject
{
    [XmlElement("Level")]
    public List<EnchantLevel> levels = new List<EnchantLevel>();
    [XmlElement("Ratio")]
    public List<EnchantRatio> ratios = new List<EnchantRatio>();
}
