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
    /// The elder scrolls' quest lists, from the elder scroll table.
    /// </summary>
    public List<QusetScrolllist> ScrollList = new List<QusetScrolllist>();

    /// <summary>
    /// Works out QuestCanGetList again from the quest table and the player's state. The quest
    /// table is not in this build, so the list keeps what it holds.
    /// </summary>
    public void GetCanGetList()
    {
    }

    /// <summary>
    /// The original name of the NPC that gives the quest of that id and group. The quest table
    /// that names it is not in this build: empty.
    /// </summary>
    public string FindQuestNpcGet(int questID, int groupID)
    {
        return string.Empty;
    }

    /// <summary>
    /// The original name of the NPC the quest of that id and group is handed in to. The quest
    /// table that names it is not in this build: empty.
    /// </summary>
    public string FindQuestNpcSend(int questID, int groupID)
    {
        return string.Empty;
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
    /// A quest not taken yet as the quest list shows it: its id, group and kind, in state
    /// QUEST_STATE_NONE. Null for null.
    /// </summary>
    public Quest NpcQuestInfoToQuest(_NpcQuestInfo info)
    {
        if (info == null)
            return null;
        Quest quest = new Quest();
        quest.GroupID = info.nGroupID;
        quest.m_nQuestID = info.nQuestID;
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
