using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: upgrade a rune (UITotemInfo). Command 1055.
/// </summary>
public class MSGC2S_RUNE_UPGRADE : MsgBase
{
    public const ushort CMD = 1055;

    [MemberAttribute(0)]
    public int nID;

    public MSGC2S_RUNE_UPGRADE()
    {
        cmd = CMD;
    }
}
