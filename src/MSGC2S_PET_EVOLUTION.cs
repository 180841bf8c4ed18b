using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: evolve a pet (UIGenieEvolution). Command 1041.
/// </summary>
public class MSGC2S_PET_EVOLUTION : MsgBase
{
    public const ushort CMD = 1041;

    [MemberAttribute(0)]
    public uint nEvoID;

    public MSGC2S_PET_EVOLUTION()
    {
        cmd = CMD;
    }
}
