using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the look (rank) the mount now uses, the answer to
/// MSGC2S_RIDES_CHANGE_MODEL. Command 3052.
/// </summary>
public class MSGS2C_RIDES_CHANGE_MODEL : MsgBase
{
    public const ushort CMD = 3052;

    [MemberAttribute(0)]
    public int nModelID;

    public MSGS2C_RIDES_CHANGE_MODEL()
    {
        cmd = CMD;
    }
}
