using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One equipment effect (goods name its id as StarEffect or SuitEffect): what it shows for each
/// zone of levels.
/// </summary>
[System.Serializable]
public class _EffectColorInfo
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlElement("Level")]
    public List<EffectLevelInfo> Levels = new List<EffectLevelInfo>();
}
