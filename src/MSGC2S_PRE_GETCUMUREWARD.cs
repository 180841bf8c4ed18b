using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: take the reward of a cumulative recharge or spending tier
/// (Item_RecActive). Command 2300.
/// </summary>
public class MSGC2S_PRE_GETCUMUREWARD : MsgBase
{
    public const ushort CMD = 2300;

    /// <summary>
    /// The event's UIRecAcitve_Type.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;
    /// <summary>
    /// The tier (AccumulateInfo.nID).
    /// </summary>
    [MemberAttribute(1)]
    public int nID;

    public MSGC2S_PRE_GETCUMUREWARD()
    {
        cmd = CMD;
    }
}
