using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: hand in the finished bounty quest (UIXuanShang). Command 1001.
/// </summary>
public class MSGC2S_ACHIEVEREWARDQUEST : MsgBase
{
    public const ushort CMD = 1001;

    public MSGC2S_ACHIEVEREWARDQUEST()
    {
        cmd = CMD;
    }
}
