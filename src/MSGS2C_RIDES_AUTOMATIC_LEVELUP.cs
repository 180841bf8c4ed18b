using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the mount's level and experience after a level-up paid with gems, the
/// answer to MSGC2S_RIDES_AUTOMATIC_LEVELUP. Command 3051.
/// </summary>
public class MSGS2C_RIDES_AUTOMATIC_LEVELUP : MsgBase
{
    public const ushort CMD = 3051;

    [MemberAttribute(0)]
    public uint nLevel;
    [MemberAttribute(1)]
    public uint nExp;

    public MSGS2C_RIDES_AUTOMATIC_LEVELUP()
    {
        cmd = CMD;
    }
}
