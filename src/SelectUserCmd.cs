using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: enter the game with this role; the game server answers with
/// EnterGameCmd. Command 106.
/// </summary>
public class SelectUserCmd : MsgBase
{
    public const ushort CMD = 106;

    [MemberAttribute(0)]
    public uint CharID;

    public SelectUserCmd()
    {
        cmd = CMD;
    }
}
