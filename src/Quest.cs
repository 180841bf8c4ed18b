using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A quest of the main player, as the quest list shows it: which quest it is, its kind, state and
/// level, the string ids of its texts, and its goals (variables) with their progress. A row of the
/// quest table (the table bundle's "quest", QuestConfig) is one too, with its goals' final values
/// and what the table alone holds: its NPCs and the quest that must be handed in before it.
/// </summary>
public class Quest
{
    [XmlAttribute("GroupID")]
    public int GroupID;
    [XmlAttribute("ID")]
    public int m_nQuestID;
    [XmlAttribute("Type")]
    public EQuestType m_nQuestType;
    [XmlIgnore]
    public EQuestState mQuestState = EQuestState.QUEST_STATE_NONE;
    /// <summary>
    /// The level the player needs to take the quest.
    /// </summary>
    [XmlAttribute("Level")]
    public int m_nQuestLevel;
    /// <summary>
    /// String id of the quest's name.
    /// </summary>
    [XmlAttribute("NameID")]
    public int m_nQuestName;
    /// <summary>
    /// String ids of the goal text shown before the quest is taken, when it can be handed in, and
    /// when it has failed.
    /// </summary>
    [XmlAttribute("UnAcceptID")]
    public int m_nUnAcceptdist;
    [XmlAttribute("CandiliverID")]
    public int m_nCandiliverdist;
    [XmlAttribute("FailedID")]
    public int m_nQuestFailedDist;
    /// <summary>
    /// Set for a quest that is handed in without going back to its NPC.
    /// </summary>
    [XmlAttribute("AutoShellout")]
    public bool m_AutoShellout;
    /// <summary>
    /// Seconds left of a timed quest; 0 for a quest with no time limit.
    /// </summary>
    [XmlIgnore]
    public uint m_nTimeRemain;
    /// <summary>
    /// Place in the quest list: lower values are listed first.
    /// </summary>
    [XmlAttribute("Sort")]
    public int SortValue;
    /// <summary>
    /// The quest's goals by variable index.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, QuestVariable> m_mQuestVariable = new Dictionary<int, QuestVariable>();

    /// <summary>
    /// Table only: the original names of the NPCs that give the quest and take it in, the quest
    /// (group and id) that must be handed in before it can be taken (0: none), and its goals in
    /// variable index order.
    /// </summary>
    [XmlAttribute("NpcGet")]
    public string NpcGet = string.Empty;
    [XmlAttribute("NpcSend")]
    public string NpcSend = string.Empty;
    [XmlAttribute("PreGroupID")]
    public int PreGroupID;
    [XmlAttribute("PreQuestID")]
    public int PreQuestID;
    [XmlElement("Var")]
    public List<QuestVariable> Vars = new List<QuestVariable>();
}
