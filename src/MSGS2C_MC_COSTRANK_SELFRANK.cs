using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the player's place in the spending ranking (UIRecARank). Command 2012.
/// </summary>
public class MSGS2C_MC_COSTRANK_SELFRANK : MsgBase
{
    public const ushort CMD = 2012;

    [MemberAttribute(0)]
    public int rank;
    [MemberAttribute(1)]
    public int rewardstate;

    public MSGS2C_MC_COSTRANK_SELFRANK()
    {
        cmd = CMD;
    }
}
