using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: refresh the bounty quest's stars (UIXuanShang). Command 1048.
/// </summary>
public class MSGC2S_REFRESHSTARREWARDQUEST : MsgBase
{
    public const ushort CMD = 1048;

    /// <summary>
    /// 0: one refresh.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;

    public MSGC2S_REFRESHSTARREWARDQUEST()
    {
        cmd = CMD;
    }
}
