using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a fashion made from fragments, the answer to MSGC2S_NFASHION_COMPOSE: its
/// index and when it ends now, server seconds (-1 for never). Command 3033.
/// </summary>
public class MSGS2C_NFASHION_COMPOSE : MsgBase
{
    public const ushort CMD = 3033;

    [MemberAttribute(0)]
    public uint index;
    [MemberAttribute(1)]
    public int endtime;

    public MSGS2C_NFASHION_COMPOSE()
    {
        cmd = CMD;
    }
}
