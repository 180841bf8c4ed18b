using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: show a pet evolution model (UIGenieEvolution). Command 1040.
/// </summary>
public class MSGC2S_PET_CHANGE_EVO : MsgBase
{
    public const ushort CMD = 1040;

    [MemberAttribute(0)]
    public uint nModelID;

    public MSGC2S_PET_CHANGE_EVO()
    {
        cmd = CMD;
    }
}
