/// <summary>
/// The kinds of quest, by the numbers the quest data uses.
/// </summary>
public enum EQuestType
{
    QUESTTYPE_MAIN = 0,
    QUESTTYPE_BRANCH,
    QUESTTYPE_JOB,
    QUESTTYPE_FAMILY,
    QUESTTYPE_BOUNTY,
    QUESTTYPE_CARRIAGE,
    QUESTTYPE_ADVENTURE,
    QUESTTYPE_TREASURES,
    QUESTTYPE_ELDER,
    QUESTTYPE_FAMILYTTable,
}
