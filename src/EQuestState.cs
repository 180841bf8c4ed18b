/// <summary>
/// The state of a quest for the player.
/// </summary>
public enum EQuestState
{
    NULL = 0,
    QUEST_STATE_NOTEXIST,
    QUEST_STATE_NONE,
    QUEST_STATE_DOING,
    QUEST_STATE_CANDILIVER,
    QUEST_STATE_FAILED,
}
