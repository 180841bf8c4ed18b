using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the bounty quest (UIXuanShang). Command 1047.
/// </summary>
public class MSGC2S_QUERYREWARDQUESTDETAIL : MsgBase
{
    public const ushort CMD = 1047;

    public MSGC2S_QUERYREWARDQUESTDETAIL()
    {
        cmd = CMD;
    }
}
