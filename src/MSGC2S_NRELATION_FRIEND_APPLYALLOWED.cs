using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: switch friend applications on or off (UISocialSetting). Command 1037.
/// </summary>
public class MSGC2S_NRELATION_FRIEND_APPLYALLOWED : MsgBase
{
    public const ushort CMD = 1037;

    public MSGC2S_NRELATION_FRIEND_APPLYALLOWED()
    {
        cmd = CMD;
    }
}
