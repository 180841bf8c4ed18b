using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: finish the bounty quest at once with gems (UIXuanShang). Command 1046.
/// </summary>
public class MSGC2S_QSHELLOUTREWARDQUEST : MsgBase
{
    public const ushort CMD = 1046;

    public MSGC2S_QSHELLOUTREWARDQUEST()
    {
        cmd = CMD;
    }
}
