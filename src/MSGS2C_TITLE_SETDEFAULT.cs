using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the title the player now wears, the answer to MSGC2S_TITLE_SETDEFAULT (0:
/// none). Command 3063.
/// </summary>
public class MSGS2C_TITLE_SETDEFAULT : MsgBase
{
    public const ushort CMD = 3063;

    [MemberAttribute(0)]
    public int nTitleID;

    public MSGS2C_TITLE_SETDEFAULT()
    {
        cmd = CMD;
    }
}
