using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player's level and experience now (NetManager.OnExpChange).
/// Command 2103.
/// </summary>
public class MSGS2C_EXP_CHANGE : MsgBase
{
    public const ushort CMD = 2103;

    [MemberAttribute(0)]
    public byte level;
    [MemberAttribute(1)]
    public ulong exp;

    public MSGS2C_EXP_CHANGE()
    {
        cmd = CMD;
    }
}
