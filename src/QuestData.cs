using Google.ProtocolBuffers;

/// <summary>
/// A quest of the main player as the server holds it (the enter-game data's quests,
/// MSGS2C_QUEST_UPDATE): its group and id, its state (EQuestState; QUEST_STATE_NOTEXIST: handed
/// in, QUEST_STATE_NONE: given up), the seconds left of a timed quest (0: no limit) and the
/// current value of each of its goals, in the quest table's order.
/// </summary>
public class QuestData
{
    [MemberAttribute(0)]
    public uint groupID;
    [MemberAttribute(1)]
    public uint questID;
    [MemberAttribute(2)]
    public byte state;
    [MemberAttribute(3)]
    public uint timeRemain;
    [MemberAttribute(4)]
    public uint[] vars;
}
