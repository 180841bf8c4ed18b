using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: choose how to revive (UIReborn). Command 1049.
/// </summary>
public class MSGC2S_RELIVE_SELECT : MsgBase
{
    public const ushort CMD = 1049;

    [MemberAttribute(0)]
    public int type;

    public MSGC2S_RELIVE_SELECT()
    {
        cmd = CMD;
    }
}
