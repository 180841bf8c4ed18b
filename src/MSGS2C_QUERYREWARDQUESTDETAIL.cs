using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the bounty quest (UIXuanShang.Open). Command 2019.
/// </summary>
public class MSGS2C_QUERYREWARDQUESTDETAIL : MsgBase
{
    public const ushort CMD = 2019;

    [MemberAttribute(0)]
    public int nGroupID;
    [MemberAttribute(1)]
    public int nQuestID;
    [MemberAttribute(2)]
    public int nMonsterID;
    [MemberAttribute(3)]
    public int nIconID;
    /// <summary>
    /// String id of the description.
    /// </summary>
    [MemberAttribute(4)]
    public int nDescID;
    [MemberAttribute(5)]
    public int nStarLv;
    [MemberAttribute(6)]
    public ulong nRewardExp;
    /// <summary>
    /// Exp at full stars.
    /// </summary>
    [MemberAttribute(7)]
    public ulong nFullRewardExp;
    [MemberAttribute(8)]
    public ulong nRewardGold;
    /// <summary>
    /// Free refreshes left.
    /// </summary>
    [MemberAttribute(9)]
    public int nFreeFresh;
    /// <summary>
    /// Currency of a paid refresh.
    /// </summary>
    [MemberAttribute(10)]
    public int nPayFreshType;
    [MemberAttribute(11)]
    public int nPayFreshCost;
    /// <summary>
    /// Currency to finish at once.
    /// </summary>
    [MemberAttribute(12)]
    public int nQfinshType;
    [MemberAttribute(13)]
    public int nQfinshCost;
    /// <summary>
    /// Currency for full stars.
    /// </summary>
    [MemberAttribute(14)]
    public int nQFullStarType;
    [MemberAttribute(15)]
    public int nQFullStarCost;

    public MSGS2C_QUERYREWARDQUESTDETAIL()
    {
        cmd = CMD;
    }
}
