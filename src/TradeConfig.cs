/// <summary>
/// The trade (family) table: the family quests a day (QuestCount) and the name of the player's
/// script value that counts them (QuestScript).
/// </summary>
public class TradeConfig
{
    public int QuestCount;
    public string QuestScript = string.Empty;
}
