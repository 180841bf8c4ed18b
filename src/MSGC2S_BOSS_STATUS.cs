using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the world bosses' status (UIWorldBoss). Command 1005.
/// </summary>
public class MSGC2S_BOSS_STATUS : MsgBase
{
    public const ushort CMD = 1005;

    public MSGC2S_BOSS_STATUS()
    {
        cmd = CMD;
    }
}
