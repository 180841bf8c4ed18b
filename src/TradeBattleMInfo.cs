/// <summary>
/// One fighter's line of a trade battle's statistics, as the server tells it: place, name, knight
/// value, kills, deaths and assists.
/// </summary>
public class TradeBattleMInfo
{
    public int rank;
    public string szName = string.Empty;
    public byte knight;
    public int kills;
    public int dies;
    public int assists;
}
