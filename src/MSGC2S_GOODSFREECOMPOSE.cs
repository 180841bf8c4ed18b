using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: compose goods (UIHeCheng). Command 1017.
/// </summary>
public class MSGC2S_GOODSFREECOMPOSE : MsgBase
{
    public const ushort CMD = 1017;

    /// <summary>
    /// Compose list id.
    /// </summary>
    [MemberAttribute(0)]
    public uint listid;
    [MemberAttribute(1)]
    public int targetnum;

    public MSGC2S_GOODSFREECOMPOSE()
    {
        cmd = CMD;
    }
}
