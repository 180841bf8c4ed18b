using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the cumulative spending info (UIRechargeActive). Command 1043.
/// </summary>
public class MSGC2S_PRE_QUESTCUMUCOSTINFO : MsgBase
{
    public const ushort CMD = 1043;

    /// <summary>
    /// Daily or total.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;

    public MSGC2S_PRE_QUESTCUMUCOSTINFO()
    {
        cmd = CMD;
    }
}
