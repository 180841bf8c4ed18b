using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reply to a genie evolution (MSGC2S_PET_EVOLUTION): the form, its
/// level now and the evolution exp left. Command 2092.
/// </summary>
public class MSGS2C_PET_EVOLUTION : MsgBase
{
    public const ushort CMD = 2092;

    [MemberAttribute(0)]
    public uint nEvoID;
    [MemberAttribute(1)]
    public uint nLevel;
    [MemberAttribute(2)]
    public uint nEvoExp;

    public MSGS2C_PET_EVOLUTION()
    {
        cmd = CMD;
    }
}
