/// <summary>
/// A quest group of the social quests (MiscConfig.questSInfo).
/// </summary>
public class QuestGroupIDInfo
{
}
