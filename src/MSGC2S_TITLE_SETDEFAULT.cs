using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: wear a title, or none with 0 (UITitleSystem). Command 1063.
/// </summary>
public class MSGC2S_TITLE_SETDEFAULT : MsgBase
{
    public const ushort CMD = 1063;

    [MemberAttribute(0)]
    public int nTitleID;

    public MSGC2S_TITLE_SETDEFAULT()
    {
        cmd = CMD;
    }
}
