using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A genie evolution form, from the genie table: its name and model, its place in the list, what
/// unlocks it (UnLockPreID's form at UnLockPreLv), its levels up to MLevel and its skills.
/// </summary>
public class GenieEvo
{
    [XmlAttribute("ID")]
    public uint ID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("ModelID")]
    public int ModelID;
    [XmlAttribute("ModelPosY")]
    public float ModelPosY;
    [XmlAttribute("ModelScale")]
    public float ModelScale = 1f;
    [XmlAttribute("SortIndex")]
    public int SortIndex;
    [XmlAttribute("MLevel")]
    public uint MLevel;
    /// <summary>
    /// The string id of the text telling how the form is unlocked.
    /// </summary>
    [XmlAttribute("UnLockIndex")]
    public int UnLockIndex;
    [XmlAttribute("UnLockPreID")]
    public uint UnLockPreID;
    [XmlAttribute("UnLockPreLv")]
    public uint UnLockPreLv;
    [XmlElement("Lv")]
    public List<GenieEvoLevel> levels = new List<GenieEvoLevel>();
    [XmlElement("Skill")]
    public List<GenieSkill> skills = new List<GenieSkill>();

    public uint GetEvoMaxLevel()
    {
        return MLevel;
    }

    GenieEvoLevel GetLevel(uint lv)
    {
        return levels.Find(l => l.Level == lv);
    }

    /// <summary>
    /// The evolution experience level lv takes to go up; 0 when the table has no such level.
    /// </summary>
    public uint GetUpNeedExp(uint lv)
    {
        GenieEvoLevel level = GetLevel(lv);
        return level == null ? 0 : level.Exp;
    }

    /// <summary>
    /// The form's property of that type at level lv as text: "least-most" for a range, else its
    /// value; empty when the level does not give it.
    /// </summary>
    public string GetPropertyStr(EGOODS_ADDON_PRO type, uint lv)
    {
        GenieEvoLevel level = GetLevel(lv);
        if (level == null)
            return string.Empty;
        PropertyBase pro = level.pros.Find(p => p.Type == (int)type);
        if (pro == null)
            return string.Empty;
        if (pro.MaxValue > 0)
            return pro.MinValue + "-" + pro.MaxValue;
        return pro.Value.ToString();
    }
}

namespace Package { }
