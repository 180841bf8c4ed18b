using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the cumulative recharge info (UIRechargeActive). Command 1044.
/// </summary>
public class MSGC2S_PRE_QUESTCUMURECHARGEINFO : MsgBase
{
    public const ushort CMD = 1044;

    /// <summary>
    /// Daily or total.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;

    public MSGC2S_PRE_QUESTCUMURECHARGEINFO()
    {
        cmd = CMD;
    }
}
