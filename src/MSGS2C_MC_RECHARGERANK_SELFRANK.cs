using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the player's place in the recharge ranking (UIRecARank). Command 2014.
/// </summary>
public class MSGS2C_MC_RECHARGERANK_SELFRANK : MsgBase
{
    public const ushort CMD = 2014;

    [MemberAttribute(0)]
    public int rank;
    [MemberAttribute(1)]
    public int rewardstate;

    public MSGS2C_MC_RECHARGERANK_SELFRANK()
    {
        cmd = CMD;
    }
}
