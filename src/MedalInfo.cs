using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A medal of the medal table: its name and icon, the goods that give it experience, the
/// properties it adds, the skills it opens and its levels. Level 0 is a medal not activated yet.
/// </summary>
public class MedalInfo
{
    [XmlAttribute("ID")]
    public int MedalID;
    /// <summary>
    /// String id of its name.
    /// </summary>
    [XmlAttribute("NameID")]
    public int NameID;
    [XmlAttribute("IconName")]
    public string MedalIconName = string.Empty;
    /// <summary>
    /// 1 when the medal opens skills (myMadalSkillList).
    /// </summary>
    [XmlAttribute("HaveSkill")]
    public int HaveSkill;
    [XmlElement("Stuff")]
    public List<MedalStuff> madalStuffList = new List<MedalStuff>();
    [XmlElement("Property")]
    public List<MedalProperty> medalProperty = new List<MedalProperty>();
    [XmlElement("Skill")]
    public List<MedalSkillList> myMadalSkillList = new List<MedalSkillList>();
    /// <summary>
    /// The levels, from 0 (not activated) up.
    /// </summary>
    [XmlElement("Level")]
    public List<MedalLevel> levels = new List<MedalLevel>();

    MedalLevel GetLevel(int lv)
    {
        return levels.Find(l => l.Lv == lv);
    }

    /// <summary>
    /// The highest level of the table's rows.
    /// </summary>
    public int MaxLv()
    {
        int max = 0;
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].Lv > max)
                max = levels[i].Lv;
        }
        return max;
    }

    /// <summary>
    /// The experience the medal needs at that level to reach the next; 0 when the table has no
    /// such level.
    /// </summary>
    public int GetNeedExpMedalLv(int lv)
    {
        MedalLevel level = GetLevel(lv);
        return level == null ? 0 : level.NeedExp;
    }

    /// <summary>
    /// The value a property adds at that level: the level's value at valueIndex (a property's
    /// ValueIndex, counted from 0); 0 when the table has none.
    /// </summary>
    public int GetAddValueByLv(int lv, int valueIndex)
    {
        MedalLevel level = GetLevel(lv);
        if (level == null || valueIndex < 0 || valueIndex >= level.values.Count)
            return 0;
        return level.values[valueIndex];
    }

    /// <summary>
    /// The skill shown at that place of the skill list (counted from 1); 0 for none.
    /// </summary>
    public int GetSkillIDByOrder(int order)
    {
        if (order < 1 || order > myMadalSkillList.Count)
            return 0;
        return myMadalSkillList[order - 1].SkillID;
    }
}
