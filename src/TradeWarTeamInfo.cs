/// <summary>
/// One team's line of the trade war's ranking, as the server tells it: its name and score
/// (Item_TradeWResult).
/// </summary>
public class TradeWarTeamInfo
{
    [MemberAttribute(0, 32)]
    public string szName = string.Empty;
    [MemberAttribute(1)]
    public int score;
}
