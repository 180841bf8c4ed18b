using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the mount's level and experience after a level-up with feed, the answer
/// to MSGC2S_RIDES_LEVELUP. Command 3053.
/// </summary>
public class MSGS2C_RIDES_LEVELUP : MsgBase
{
    public const ushort CMD = 3053;

    [MemberAttribute(0)]
    public uint nLevel;
    [MemberAttribute(1)]
    public uint nExp;

    public MSGS2C_RIDES_LEVELUP()
    {
        cmd = CMD;
    }
}
