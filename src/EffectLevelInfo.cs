using System.Xml.Serialization;

/// <summary>
/// What an equipment effect shows from level MinLevel to MaxLevel.
/// </summary>
[System.Serializable]
public class EffectLevelInfo
{
    [XmlAttribute("MinLevel")]
    public int MinLevel;
    [XmlAttribute("MaxLevel")]
    public int MaxLevel;

    /// <summary>
    /// Whether the level is in this zone; both ends count.
    /// </summary>
    public bool InLevelZone(int level)
    {
        return level >= MinLevel && level <= MaxLevel;
    }
}
