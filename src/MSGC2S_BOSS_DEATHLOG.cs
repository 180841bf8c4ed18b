using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for a world boss's kill log (UIWorldBoss). Command 1004.
/// </summary>
public class MSGC2S_BOSS_DEATHLOG : MsgBase
{
    public const ushort CMD = 1004;

    /// <summary>
    /// Boss index.
    /// </summary>
    [MemberAttribute(0)]
    public uint ucIndex;

    public MSGC2S_BOSS_DEATHLOG()
    {
        cmd = CMD;
    }
}
