using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: teleport (UIActiveUnchar, UIWorldBoss, UIWorldWard). Command 1023.
/// </summary>
public class MSGC2S_MISC_CHUANSONG : MsgBase
{
    public const ushort CMD = 1023;

    /// <summary>
    /// Where to: a secret-realm script id, a boss id, or 3 for the world war.
    /// </summary>
    [MemberAttribute(0)]
    public int type;

    public MSGC2S_MISC_CHUANSONG()
    {
        cmd = CMD;
    }
}
