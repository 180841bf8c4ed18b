using System.Collections.Generic;

/// <summary>
/// A quest of the main player, as the quest list shows it: which quest it is, its kind, state and
/// level, the string ids of its texts, and its goals (variables) with their progress.
/// </summary>
public class Quest
{
    public int GroupID;
    public int m_nQuestID;
    public EQuestType m_nQuestType;
    public EQuestState mQuestState = EQuestState.QUEST_STATE_NONE;
    /// <summary>
    /// The level the player needs to take the quest.
    /// </summary>
    public int m_nQuestLevel;
    /// <summary>
    /// String id of the quest's name.
    /// </summary>
    public int m_nQuestName;
    /// <summary>
    /// String ids of the goal text shown before the quest is taken, when it can be handed in, and
    /// when it has failed.
    /// </summary>
    public int m_nUnAcceptdist;
    public int m_nCandiliverdist;
    public int m_nQuestFailedDist;
    /// <summary>
    /// Set for a quest that is handed in without going back to its NPC.
    /// </summary>
    public bool m_AutoShellout;
    /// <summary>
    /// Seconds left of a timed quest; 0 for a quest with no time limit.
    /// </summary>
    public uint m_nTimeRemain;
    /// <summary>
    /// Place in the quest list: lower values are listed first.
    /// </summary>
    public int SortValue;
    /// <summary>
    /// The quest's goals by variable index.
    /// </summary>
    public Dictionary<int, QuestVariable> m_mQuestVariable = new Dictionary<int, QuestVariable>();
}
