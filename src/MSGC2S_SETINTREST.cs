using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: follow or unfollow a world boss (UIWorldBoss). Command 1056.
/// </summary>
public class MSGC2S_SETINTREST : MsgBase
{
    public const ushort CMD = 1056;

    /// <summary>
    /// Boss index.
    /// </summary>
    [MemberAttribute(0)]
    public uint ucIndex;
    /// <summary>
    /// 1: follow.
    /// </summary>
    [MemberAttribute(1)]
    public byte bIsinterest;

    public MSGC2S_SETINTREST()
    {
        cmd = CMD;
    }
}
