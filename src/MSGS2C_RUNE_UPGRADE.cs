using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reply to a rune's upgrade (MSGC2S_RUNE_UPGRADE): the rune and its
/// level now. Command 2091.
/// </summary>
public class MSGS2C_RUNE_UPGRADE : MsgBase
{
    public const ushort CMD = 2091;

    [MemberAttribute(0)]
    public int nID;
    [MemberAttribute(1)]
    public int nLevel;

    public MSGS2C_RUNE_UPGRADE()
    {
        cmd = CMD;
    }
}
