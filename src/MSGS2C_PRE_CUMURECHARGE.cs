using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: cumulative recharge tiers (UIRecActives). Command 2017.
/// </summary>
public class MSGS2C_PRE_CUMURECHARGE : MsgBase
{
    public const ushort CMD = 2017;

    /// <summary>
    /// End time, server seconds.
    /// </summary>
    [MemberAttribute(0)]
    public uint nEndTime;
    /// <summary>
    /// Recharged so far.
    /// </summary>
    [MemberAttribute(1)]
    public uint nTotalRecharge;
    [MemberAttribute(2)]
    public AccumulateInfo[] Info;
    /// <summary>
    /// 1: the daily event, 0: the total one (as the request's nType).
    /// </summary>
    [MemberAttribute(3)]
    public int nType;

    public MSGS2C_PRE_CUMURECHARGE()
    {
        cmd = CMD;
    }
}
