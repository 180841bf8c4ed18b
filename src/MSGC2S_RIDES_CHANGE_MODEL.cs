using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: change the ride model (UIRideFashion). Command 1052.
/// </summary>
public class MSGC2S_RIDES_CHANGE_MODEL : MsgBase
{
    public const ushort CMD = 1052;

    [MemberAttribute(0)]
    public int nModelID;

    public MSGC2S_RIDES_CHANGE_MODEL()
    {
        cmd = CMD;
    }
}
