using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reply to a genie evolution form's unlock (MSGC2S_PET_EVOUNLOCK):
/// the form, unlocked at level 1. Command 2093.
/// </summary>
public class MSGS2C_PET_EVOUNLOCK : MsgBase
{
    public const ushort CMD = 2093;

    [MemberAttribute(0)]
    public uint nEvoID;

    public MSGS2C_PET_EVOUNLOCK()
    {
        cmd = CMD;
    }
}
