using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: unlock a pet evolution (UIGenieEvolution). Command 1042.
/// </summary>
public class MSGC2S_PET_EVOUNLOCK : MsgBase
{
    public const ushort CMD = 1042;

    [MemberAttribute(0)]
    public uint nEvoID;

    public MSGC2S_PET_EVOUNLOCK()
    {
        cmd = CMD;
    }
}
