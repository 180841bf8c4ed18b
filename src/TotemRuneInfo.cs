using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A rune of the totem table (TotemCon): its name, icon, type, quality (1 blue, 2 purple,
/// 3 orange), the property (AddtionConfig row) it adds and its levels.
/// </summary>
public class TotemRuneInfo
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("Name__")]
    public int NameIndex;
    [XmlAttribute("Icon")]
    public string iconName;
    /// <summary>
    /// Runes of one type go in one slot each; 0 for none (the exp rune).
    /// </summary>
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Quality")]
    public int Quality;
    [XmlAttribute("ProIndex")]
    public int ProIndex;
    [XmlElement("Level")]
    public List<RuneLevelInfo> levels = new List<RuneLevelInfo>();

    public string GetName()
    {
        return UnitySingleton<DataManager>.Instance.GetString(NameIndex);
    }

    /// <summary>
    /// The rune's row of that level; null when the table has none.
    /// </summary>
    public RuneLevelInfo GetRuneLevelInfo(int level)
    {
        return levels.Find(l => l.level == level);
    }
}
