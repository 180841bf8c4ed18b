using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the state of a trade vitality stage after its reward was claimed
/// (answer to MSGC2S_FAMILY_VITALITYREWARD; TradeManager.vitalityStageStates). Command 2112.
/// </summary>
public class MSGS2C_FAMILY_VITALITYREWARD : MsgBase
{
    public const ushort CMD = 2112;

    /// <summary>
    /// Stage index.
    /// </summary>
    [MemberAttribute(0)]
    public int nScriptIdx;
    /// <summary>
    /// 0: can be claimed, 1: claimed.
    /// </summary>
    [MemberAttribute(1)]
    public int state;

    public MSGS2C_FAMILY_VITALITYREWARD()
    {
        cmd = CMD;
    }
}
