/// <summary>
/// One row of a recharge or spending ranking (MSGS2C_MC_RECHARGERANK_INFO,
/// MSGS2C_MC_COSTRANK_INFO).
/// </summary>
public class MyRecRankActiveInfo
{
    /// <summary>
    /// Place, from 1.
    /// </summary>
    [MemberAttribute(0)]
    public int rank;
    [MemberAttribute(1, 32)]
    public string szName;
    /// <summary>
    /// Recharged or spent.
    /// </summary>
    [MemberAttribute(2)]
    public uint value;
}
