/// <summary>
/// One row of a recharge or spending ranking (MSGS2C_MC_RECHARGERANK_INFO,
/// MSGS2C_MC_COSTRANK_INFO).
/// </summary>
public class MyRecRankActiveInfo
{
}
