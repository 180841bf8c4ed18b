using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A building: its id, the name of its model, and its levels.
/// </summary>
[System.Serializable]
public class BuildingBase
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("orcName")]
    public string orcName = string.Empty;
    [XmlElement("Level")]
    public List<BuildingBaseLv> Levels = new List<BuildingBaseLv>();

    /// <summary>
    /// The building at that level; null when the table has no such level.
    /// </summary>
    public BuildingBaseLv GetLevel(int lv)
    {
        for (int i = 0; i < Levels.Count; i++)
        {
            if (Levels[i].Lv == lv)
                return Levels[i];
        }
        return null;
    }
}
