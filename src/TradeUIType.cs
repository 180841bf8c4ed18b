public enum TradeUIType
{
    /// <summary>
    /// Implicit numbering gives TBuild=1 through TLog=6.
    /// </summary>
    NULL = 0,
    TBuild,
    TWar,
    TMenber,
    TTList,
    TCensor,
    TLog,
}
