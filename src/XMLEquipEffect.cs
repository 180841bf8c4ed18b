using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The equipment effect table: the effects that strengthen and suit levels give, and the
/// textures they use.
/// </summary>
[XmlRoot("EquipEffect")]
public class XMLEquipEffect : ScriptableObject
{
    [XmlElement("Effect")]
    public List<_EffectColorInfo> effect_qianghua = new List<_EffectColorInfo>();
    [XmlElement("Image")]
    public List<EffectImage> imageList = new List<EffectImage>();
}
