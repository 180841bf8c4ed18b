using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: damage ranking of the leader war boss (UIBossHurt.hurtInfo). Command
/// 2010.
/// </summary>
public class MSGS2C_LEADERWAR_HURTINFO : MsgBase
{
    public const ushort CMD = 2010;

    /// <summary>
    /// Highest first.
    /// </summary>
    [MemberAttribute(0)]
    public stLeaderWarHurt[] data;
    /// <summary>
    /// The player's own damage.
    /// </summary>
    [MemberAttribute(1)]
    public uint self_damageoutput_value;

    public MSGS2C_LEADERWAR_HURTINFO()
    {
        cmd = CMD;
    }
}
