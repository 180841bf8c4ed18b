using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: take a daily vitality reward (UIDayTargetActive's stage take button);
/// MSGS2C_MISC_VITALITY_REWARD answers. Command 2310.
/// </summary>
public class MSGC2S_MISC_VITALITY_REWARD : MsgBase
{
    public const ushort CMD = 2310;

    /// <summary>
    /// 0: a target, 1: a stage.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;
    /// <summary>
    /// Target or stage id.
    /// </summary>
    [MemberAttribute(1)]
    public int nVitalityID;

    public MSGC2S_MISC_VITALITY_REWARD()
    {
        cmd = CMD;
    }
}
