/// <summary>
/// One fighter's line of a trade battle's statistics, as the server tells it: place, name, knight
/// value, kills, deaths and assists.
/// </summary>
public class TradeBattleMInfo
{
    [MemberAttribute(0)]
    public int rank;
    [MemberAttribute(1, 32)]
    public string szName = string.Empty;
    [MemberAttribute(2)]
    public byte knight;
    [MemberAttribute(3)]
    public int kills;
    [MemberAttribute(4)]
    public int dies;
    [MemberAttribute(5)]
    public int assists;
}
