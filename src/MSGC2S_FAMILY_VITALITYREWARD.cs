using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: claim a trade vitality stage reward (Item_TradeVitalityReward). Command
/// 1016.
/// </summary>
public class MSGC2S_FAMILY_VITALITYREWARD : MsgBase
{
    public const ushort CMD = 1016;

    /// <summary>
    /// Stage index.
    /// </summary>
    [MemberAttribute(0)]
    public int nScriptIdx;
    [MemberAttribute(1)]
    public int nType;

    public MSGC2S_FAMILY_VITALITYREWARD()
    {
        cmd = CMD;
    }
}
