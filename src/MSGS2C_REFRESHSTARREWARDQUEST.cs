using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the bounty quest's stars after a refresh (UIXuanShang.SetData). Command
/// 2021.
/// </summary>
public class MSGS2C_REFRESHSTARREWARDQUEST : MsgBase
{
    public const ushort CMD = 2021;

    [MemberAttribute(0)]
    public int nStarLv;
    [MemberAttribute(1)]
    public ulong nRewardExp;
    [MemberAttribute(2)]
    public int nFreeFresh;
    [MemberAttribute(3)]
    public int nPayFreshType;
    [MemberAttribute(4)]
    public int nPayFreshCost;

    public MSGS2C_REFRESHSTARREWARDQUEST()
    {
        cmd = CMD;
    }
}
