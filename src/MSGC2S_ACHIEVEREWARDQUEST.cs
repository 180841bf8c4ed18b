using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: finish the bounty quest at once (UIXuanShang). Command 1001.
/// </summary>
public class MSGC2S_ACHIEVEREWARDQUEST : MsgBase
{
    public const ushort CMD = 1001;

    public MSGC2S_ACHIEVEREWARDQUEST()
    {
        cmd = CMD;
    }
}
