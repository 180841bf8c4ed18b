using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One elder (a chapter of the story) from the elder table: its id, texts, icon, model and the
/// number of quests in its chapter.
/// </summary>
public class ElderInfo
{
    [XmlAttribute("ID")]
    public uint ElderID;
    /// <summary>
    /// String ids of the elder's name and of the name of its chapter's map.
    /// </summary>
    [XmlAttribute("NameID")]
    public int ElderNameIndex;
    [XmlAttribute("MapNameID")]
    public int ElderMapNameIndex;
    /// <summary>
    /// Sprite of the elder's icon.
    /// </summary>
    [XmlAttribute("IconName")]
    public string BIconName = string.Empty;
    [XmlAttribute("ModelID")]
    public int ModelID;
    [XmlAttribute("QuestNum")]
    public int QuestNum;
    /// <summary>
    /// String id of the name of the elder's map, as ElderMapNameIndex.
    /// </summary>
    public int EMapNameIndex
    {
        get { return ElderMapNameIndex; }
    }
    /// <summary>
    /// String ids of the elder's type, its alias (the name its skill book shows) and its
    /// description.
    /// </summary>
    [XmlAttribute("TypeNameID")]
    public int ElderTypeName;
    [XmlAttribute("AliasNameID")]
    public int AliasName;
    [XmlAttribute("DescID")]
    public int ElderDescID;
    /// <summary>
    /// The elder's base skill: the string id of its name, its icon sprite, the string id of its
    /// description and the description's values (split by full-width commas), and the string id
    /// of where it comes from.
    /// </summary>
    [XmlAttribute("SkillNameID")]
    public int SkillName;
    [XmlAttribute("SkillIconName")]
    public string SkillIconName = string.Empty;
    [XmlAttribute("SkillDescID")]
    public int SkillDescID;
    [XmlAttribute("SkillDescStr")]
    public string SkillDescStr = string.Empty;
    [XmlAttribute("FromID")]
    public int FromIndex;
    /// <summary>
    /// The quest (id and group) that opens the elder: while it is being done the elder's boss can
    /// be fought, in the copy room ElderBossRoomID.
    /// </summary>
    [XmlAttribute("QuestID")]
    public int QuestID;
    [XmlAttribute("QuestGroupID")]
    public int QuestGroupID;
    [XmlAttribute("BossRoomID")]
    public int ElderBossRoomID;
    /// <summary>
    /// The quest (id and group) of the elder's skill book; the elder is shown as not open while
    /// the player does not have it.
    /// </summary>
    [XmlAttribute("BookQuestID")]
    public int BookDoingQID;
    [XmlAttribute("BookQuestGroupID")]
    public int BookDoingQGID;
    /// <summary>
    /// The requirements to fight the elder's boss (DataManager.IsReachCommandFightPro).
    /// </summary>
    [XmlElement("Command")]
    public List<ElderCommandInfo> commands = new List<ElderCommandInfo>();
    /// <summary>
    /// The levels of the elder's skill enchants, one row a level of a branch, from level 1 up.
    /// </summary>
    [XmlElement("Enchant")]
    public List<ElderEnchant> enchantLevels = new List<ElderEnchant>();

    /// <summary>
    /// The ids of the elder's skill enchant branches, in the table's order.
    /// </summary>
    [XmlIgnore]
    public List<int> enchant
    {
        get
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < enchantLevels.Count; i++)
            {
                if (!ids.Contains(enchantLevels[i].EnchantID))
                    ids.Add(enchantLevels[i].EnchantID);
            }
            return ids;
        }
    }

    /// <summary>
    /// The first level of the branch at that place (counted from 1); null when there is none.
    /// </summary>
    public ElderEnchant GetOneEnchant(int pos)
    {
        List<int> ids = enchant;
        if (pos < 1 || pos > ids.Count)
            return null;
        ElderEnchant first = null;
        for (int i = 0; i < enchantLevels.Count; i++)
        {
            if (enchantLevels[i].EnchantID == ids[pos - 1] && (first == null || enchantLevels[i].Lv < first.Lv))
                first = enchantLevels[i];
        }
        return first;
    }

    /// <summary>
    /// That level of that branch; null when the table has none (level 0, or past the top).
    /// </summary>
    public ElderEnchant GetEnchantLvInfo(int enchantID, int lv)
    {
        return enchantLevels.Find(e => e.EnchantID == enchantID && e.Lv == lv);
    }

    /// <summary>
    /// The name of that branch; empty when the elder has none such.
    /// </summary>
    public string GetOneEnchantName(int enchantID)
    {
        ElderEnchant ee = enchantLevels.Find(e => e.EnchantID == enchantID);
        return ee == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(ee.NameIndex);
    }
}
