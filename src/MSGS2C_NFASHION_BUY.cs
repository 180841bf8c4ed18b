using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a fashion bought or renewed, the answer to MSGC2S_NFASHION_BUY: its index
/// and when it ends now, server seconds (-1 for never). Command 3032.
/// </summary>
public class MSGS2C_NFASHION_BUY : MsgBase
{
    public const ushort CMD = 3032;

    [MemberAttribute(0)]
    public uint index;
    [MemberAttribute(1)]
    public int endtime;

    public MSGS2C_NFASHION_BUY()
    {
        cmd = CMD;
    }
}
