using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the first recharge's state (UIFirstRecharge.State), the answer to
/// MSGC2S_MC_FSTCHARGE_QUERY. Command 4021.
/// </summary>
public class MSGS2C_MC_FSTCHARGE_QUERY : MsgBase
{
    public const ushort CMD = 4021;

    [MemberAttribute(0)]
    public int nState;

    public MSGS2C_MC_FSTCHARGE_QUERY()
    {
        cmd = CMD;
    }
}
