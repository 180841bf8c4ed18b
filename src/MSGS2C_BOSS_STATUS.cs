using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the world bosses' status (answer to MSGC2S_BOSS_STATUS;
/// ActiveManager.SetBossInfo). Command 2119.
/// </summary>
public class MSGS2C_BOSS_STATUS : MsgBase
{
    public const ushort CMD = 2119;

    [MemberAttribute(0)]
    public BossServerInfo[] data;

    public MSGS2C_BOSS_STATUS()
    {
        cmd = CMD;
    }
}
