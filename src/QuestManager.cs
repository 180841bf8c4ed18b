using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// QuestManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class QuestManager : UnitySingleton<QuestManager>
{
    /// <summary>
    /// Leads the main player to its escort carriage. The escort quest and its messages are not in
    /// this build, so there is no carriage to find.
    /// </summary>
    public static void FindCarriageMsg()
    {
    }

    /// <summary>
    /// The quests the main player has taken, as the server's quest messages give them.
    /// </summary>
    public List<Quest> NowQuestList = new List<Quest>();

    /// <summary>
    /// The quests the main player can take and has not taken yet.
    /// </summary>
    public List<_NpcQuestInfo> QuestCanGetList = new List<_NpcQuestInfo>();

    /// <summary>
    /// The elder scrolls' quest lists, from the quest table.
    /// </summary>
    public List<QusetScrolllist> ScrollList = new List<QusetScrolllist>();

    /// <summary>
    /// The quest table's quests; empty until the table is loaded.
    /// </summary>
    List<Quest> questTable = new List<Quest>();

    /// <summary>
    /// The quests the main player has handed in, as (group, id).
    /// </summary>
    HashSet<KeyValuePair<int, int>> doneQuests = new HashSet<KeyValuePair<int, int>>();

    /// <summary>
    /// Takes the quest table (DataManager loads it at data initialisation).
    /// </summary>
    public void OnLoadQuest(Object asset)
    {
        QuestConfig config = asset as QuestConfig;
        if (config == null)
            return;
        questTable = config.quests;
        ScrollList = config.scrolls;
    }

    /// <summary>
    /// The quest table's row of the quest of that id and group; null when the table has none.
    /// </summary>
    public Quest GetQuestInfo(int questID, int groupID)
    {
        return questTable.Find(q => q.m_nQuestID == questID && q.GroupID == groupID);
    }

    /// <summary>
    /// The main player's quests as the server holds them (the enter-game data): those it had
    /// before are forgotten.
    /// </summary>
    public void SetQuests(QuestData[] quests)
    {
        NowQuestList.Clear();
        doneQuests.Clear();
        if (quests == null)
            return;
        for (int i = 0; i < quests.Length; i++)
            SetQuest((int)quests[i].groupID, (int)quests[i].questID, (EQuestState)quests[i].state, quests[i].timeRemain, quests[i].vars);
    }

    /// <summary>
    /// A quest of the main player as the server now holds it: one handed in
    /// (QUEST_STATE_NOTEXIST) is done, one given up (QUEST_STATE_NONE) can be taken again, any
    /// other is taken, in that state, with its time left and its goals' current values (vars, in
    /// the quest table's order) against the table's final values.
    /// </summary>
    public void SetQuest(int groupID, int questID, EQuestState state, uint timeRemain, uint[] vars)
    {
        NowQuestList.RemoveAll(q => q.GroupID == groupID && q.m_nQuestID == questID);
        KeyValuePair<int, int> key = new KeyValuePair<int, int>(groupID, questID);
        if (state == EQuestState.QUEST_STATE_NOTEXIST)
            doneQuests.Add(key);
        else
            doneQuests.Remove(key);
        if (state == EQuestState.QUEST_STATE_NOTEXIST || state == EQuestState.QUEST_STATE_NONE)
            return;
        Quest quest = FromTable(groupID, questID);
        quest.mQuestState = state;
        quest.m_nTimeRemain = timeRemain;
        for (int i = 0; vars != null && i < vars.Length && i < quest.m_mQuestVariable.Count; i++)
            quest.m_mQuestVariable[i].m_nCurrentValue = (int)vars[i];
        NowQuestList.Add(quest);
    }

    /// <summary>
    /// A new quest of that group and id as the quest table gives it, goals at 0; only its group
    /// and id when the table has no such quest.
    /// </summary>
    Quest FromTable(int groupID, int questID)
    {
        Quest row = GetQuestInfo(questID, groupID);
        Quest quest = new Quest();
        quest.GroupID = groupID;
        quest.m_nQuestID = questID;
        if (row == null)
            return quest;
        quest.m_nQuestType = row.m_nQuestType;
        quest.m_nQuestLevel = row.m_nQuestLevel;
        quest.m_nQuestName = row.m_nQuestName;
        quest.m_nUnAcceptdist = row.m_nUnAcceptdist;
        quest.m_nCandiliverdist = row.m_nCandiliverdist;
        quest.m_nQuestFailedDist = row.m_nQuestFailedDist;
        quest.m_AutoShellout = row.m_AutoShellout;
        quest.SortValue = row.SortValue;
        for (int i = 0; i < row.Vars.Count; i++)
        {
            QuestVariable var = new QuestVariable();
            var.m_nVarDesc = row.Vars[i].m_nVarDesc;
            var.m_nFinalValue = row.Vars[i].m_nFinalValue;
            quest.m_mQuestVariable[i] = var;
        }
        return quest;
    }

    /// <summary>
    /// Works out QuestCanGetList again from the quest table and the player's state: each quest
    /// the player has neither taken nor handed in, whose previous quest (if the table names one)
    /// is handed in.
    /// </summary>
    public void GetCanGetList()
    {
        QuestCanGetList.Clear();
        for (int i = 0; i < questTable.Count; i++)
        {
            Quest row = questTable[i];
            if (GetQuestByID(row.m_nQuestID, row.GroupID) != null || doneQuests.Contains(new KeyValuePair<int, int>(row.GroupID, row.m_nQuestID)))
                continue;
            if (row.PreQuestID != 0 && !doneQuests.Contains(new KeyValuePair<int, int>(row.PreGroupID, row.PreQuestID)))
                continue;
            _NpcQuestInfo info = new _NpcQuestInfo();
            info.nGroupID = row.GroupID;
            info.nQuestID = row.m_nQuestID;
            info.nQuestType = row.m_nQuestType;
            QuestCanGetList.Add(info);
        }
    }

    /// <summary>
    /// The original name of the NPC that gives the quest of that id and group; empty when the
    /// quest table has no such quest.
    /// </summary>
    public string FindQuestNpcGet(int questID, int groupID)
    {
        Quest row = GetQuestInfo(questID, groupID);
        return row == null ? string.Empty : row.NpcGet;
    }

    /// <summary>
    /// The original name of the NPC the quest of that id and group is handed in to; empty when
    /// the quest table has no such quest.
    /// </summary>
    public string FindQuestNpcSend(int questID, int groupID)
    {
        Quest row = GetQuestInfo(questID, groupID);
        return row == null ? string.Empty : row.NpcSend;
    }

    /// <summary>
    /// The taken quest of that id and group; null when the main player has not taken it.
    /// </summary>
    public Quest GetQuestByID(int questID, int groupID)
    {
        for (int i = 0; i < NowQuestList.Count; i++)
        {
            if (NowQuestList[i].m_nQuestID == questID && NowQuestList[i].GroupID == groupID)
                return NowQuestList[i];
        }
        return null;
    }

    /// <summary>
    /// What is known of the quest of that id and group: its entry in QuestCanGetList, else (a
    /// quest the main player has taken) its id, group and kind from NowQuestList; null when the
    /// player can neither take nor has taken it.
    /// </summary>
    public _NpcQuestInfo GetReciveQuest(int questID, int groupID)
    {
        for (int i = 0; i < QuestCanGetList.Count; i++)
        {
            if (QuestCanGetList[i].nQuestID == questID && QuestCanGetList[i].nGroupID == groupID)
                return QuestCanGetList[i];
        }
        Quest quest = GetQuestByID(questID, groupID);
        if (quest == null)
            return null;
        _NpcQuestInfo info = new _NpcQuestInfo();
        info.nQuestID = quest.m_nQuestID;
        info.nGroupID = quest.GroupID;
        info.nQuestType = quest.m_nQuestType;
        return info;
    }

    /// <summary>
    /// A quest not taken yet as the quest list shows it: its quest table row (its id, group and
    /// kind when the table has none), in state QUEST_STATE_NONE. Null for null.
    /// </summary>
    public Quest NpcQuestInfoToQuest(_NpcQuestInfo info)
    {
        if (info == null)
            return null;
        Quest quest = FromTable(info.nGroupID, info.nQuestID);
        quest.m_nQuestType = info.nQuestType;
        quest.mQuestState = EQuestState.QUEST_STATE_NONE;
        return quest;
    }

    /// <summary>
    /// The elder scroll whose quests hold that quest group; null when none does.
    /// </summary>
    public QusetScrolllist CheckScrListHaveQuest(int groupID)
    {
        for (int i = 0; i < ScrollList.Count; i++)
        {
            if (ScrollList[i].groupIDs.Contains(groupID))
                return ScrollList[i];
        }
        return null;
    }

    /// <summary>
    /// How many quest groups of the elder scroll holding that group come before it, i.e. are done,
    /// as a scroll's quests are done in order; 0 when no scroll holds it.
    /// </summary>
    public int GetScrollQuestLogNum(int groupID)
    {
        QusetScrolllist scroll = CheckScrListHaveQuest(groupID);
        return scroll == null ? 0 : scroll.groupIDs.IndexOf(groupID);
    }

    /// <summary>
    /// Leads the main player to where the quest is taken, done or handed in (targetID gives what
    /// it leads to). The world's path finding is not in this build, so the player is not moved.
    /// </summary>
    public static void QuestFindWay(int groupID, int questID, ref int targetID, EQuestState state, Quest quest)
    {
    }

    /// <summary>
    /// The state of the quest of that id and group: a taken quest's own state, QUEST_STATE_NONE
    /// for one the main player can take, else QUEST_STATE_NOTEXIST.
    /// </summary>
    public EQuestState GetQuestState(int questID, int groupID)
    {
        Quest quest = GetQuestByID(questID, groupID);
        if (quest != null)
            return quest.mQuestState;
        for (int i = 0; i < QuestCanGetList.Count; i++)
        {
            if (QuestCanGetList[i].nQuestID == questID && QuestCanGetList[i].nGroupID == groupID)
                return EQuestState.QUEST_STATE_NONE;
        }
        return EQuestState.QUEST_STATE_NOTEXIST;
    }

    /// <summary>
    /// The adventure quests: the server's blob of them all, the last change and the last reward
    /// taken it sent, and the adventure the player is on. The adventure quest window that reads
    /// them is not in this build.
    /// </summary>
    public byte[] adventureData;
    public Google.ProtocolBuffers.MSGS2C_MISC_ADVENTURE_UPDATE adventureUpdate;
    public Google.ProtocolBuffers.MSGS2C_MISC_ADVENTURE_REWARDRESULT adventureReward;
    public int adventureID;

    /// <summary>
    /// Takes the server's blob of all adventure quests.
    /// </summary>
    public void SerializerAdventure(byte[] data)
    {
        adventureData = data;
    }

    /// <summary>
    /// Takes a change of an adventure quest.
    /// </summary>
    public void UpdateAdventureInfo(Google.ProtocolBuffers.MSGS2C_MISC_ADVENTURE_UPDATE msg)
    {
        adventureUpdate = msg;
    }

    /// <summary>
    /// Takes an adventure reward taken (id 0: all of them).
    /// </summary>
    public void UpdateAdventureInfo(Google.ProtocolBuffers.MSGS2C_MISC_ADVENTURE_REWARDRESULT msg)
    {
        adventureReward = msg;
    }

    /// <summary>
    /// The goods (its table Index) that stands for a quest reward of that kind (2: gold, the
    /// currency's goods). The quest reward table is not in this build; any other kind is 0.
    /// </summary>
    public static int GetRewardIndex(int rewardType)
    {
        return rewardType == 2 ? GameCurrency.GetCurrencyGoodsIndex(51) : 0;
    }
}

namespace Games.QuestMag { }
