using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a medal's level and experience after a level-up, the answer to
/// MSGC2S_MEDAL_LEVELUP. Command 3022.
/// </summary>
public class MSGS2C_MEDAL_LEVELUP : MsgBase
{
    public const ushort CMD = 3022;

    [MemberAttribute(0)]
    public uint nMedalID;
    [MemberAttribute(1)]
    public int nLevel;
    [MemberAttribute(2)]
    public int nExp;

    public MSGS2C_MEDAL_LEVELUP()
    {
        cmd = CMD;
    }
}
