using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: cumulative spending tiers (UIRecActives). Command 2016.
/// </summary>
public class MSGS2C_PRE_CUMUCOST : MsgBase
{
    public const ushort CMD = 2016;

    /// <summary>
    /// End time, server seconds.
    /// </summary>
    [MemberAttribute(0)]
    public uint nEndTime;
    /// <summary>
    /// Gems spent so far.
    /// </summary>
    [MemberAttribute(1)]
    public uint nTotalCostGem;
    /// <summary>
    /// Tiers; nNeedRecharge is the spending needed.
    /// </summary>
    [MemberAttribute(2)]
    public AccumulateInfo[] Info;
    /// <summary>
    /// 1: the daily event, 0: the total one (as the request's nType).
    /// </summary>
    [MemberAttribute(3)]
    public int nType;

    public MSGS2C_PRE_CUMUCOST()
    {
        cmd = CMD;
    }
}
