using System.Collections.Generic;
using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the recharge ranking activity (UIRecARank.rechargeRankMsg). Command 2013.
/// </summary>
public class MSGS2C_MC_RECHARGERANK_INFO : MsgBase
{
    public const ushort CMD = 2013;

    /// <summary>
    /// Least value to be ranked.
    /// </summary>
    [MemberAttribute(0)]
    public int nMinValue;
    /// <summary>
    /// Server seconds.
    /// </summary>
    [MemberAttribute(1)]
    public uint nStartTime;
    [MemberAttribute(2)]
    public uint nEndTime;
    [MemberAttribute(3)]
    public uint nRewardStartTime;
    [MemberAttribute(4)]
    public uint nRewardEndTime;
    /// <summary>
    /// Rows shown.
    /// </summary>
    [MemberAttribute(5)]
    public List<MyRecRankActiveInfo> showList = new List<MyRecRankActiveInfo>();

    public MSGS2C_MC_RECHARGERANK_INFO()
    {
        cmd = CMD;
    }
}
