using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: draw the bounty turntable (UIXuanShang). Command 1002.
/// </summary>
public class MSGC2S_ACHIEVEREWARDTURNTABLE : MsgBase
{
    public const ushort CMD = 1002;

    public MSGC2S_ACHIEVEREWARDTURNTABLE()
    {
        cmd = CMD;
    }
}
