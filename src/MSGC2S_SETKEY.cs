using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: change one of the player's key values (Player.HotKey, SETKEY_TYPE;
/// PlayerManager.SendSetKey). Command 1067.
/// </summary>
public class MSGC2S_SETKEY : MsgBase
{
    public const ushort CMD = 1067;

    [MemberAttribute(0)]
    public byte key;
    [MemberAttribute(1)]
    public uint value;

    public MSGC2S_SETKEY()
    {
        cmd = CMD;
    }
}
