using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: leave the team (UILeft_new). Command 1020.
/// </summary>
public class MSGC2S_LEAVETEAM : MsgBase
{
    public const ushort CMD = 1020;

    public MSGC2S_LEAVETEAM()
    {
        cmd = CMD;
    }
}
