/// <summary>
/// A quest the main player can take but has not taken yet (QuestManager.QuestCanGetList).
/// </summary>
public class _NpcQuestInfo
{
    public int nGroupID;
    public int nQuestID;
    public EQuestType nQuestType;
}
