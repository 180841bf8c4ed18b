using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a world boss's kill log (UIWorldBoss.killLog). Command 2001.
/// </summary>
public class MSGS2C_BOSS_DEATHLOG : MsgBase
{
    public const ushort CMD = 2001;

    /// <summary>
    /// Boss index.
    /// </summary>
    [MemberAttribute(0)]
    public uint ucIndex;
    [MemberAttribute(1)]
    public stBossDeathLog[] data;

    public MSGS2C_BOSS_DEATHLOG()
    {
        cmd = CMD;
    }
}
