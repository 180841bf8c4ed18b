using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: one of the player's key values (Player.HotKey, SETKEY_TYPE) as the
/// server now holds it. Command 2031.
/// </summary>
public class MSGS2C_SETKEY : MsgBase
{
    public const ushort CMD = 2031;

    [MemberAttribute(0)]
    public byte key;
    [MemberAttribute(1)]
    public uint value;

    public MSGS2C_SETKEY()
    {
        cmd = CMD;
    }
}
