using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a tier's reward was taken (the answer to MSGC2S_PRE_GETCUMUREWARD;
/// UIRecActives.SetRewardIsGet). Command 2301.
/// </summary>
public class MSGS2C_PRE_GETCUMUREWARD : MsgBase
{
    public const ushort CMD = 2301;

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

    public MSGS2C_PRE_GETCUMUREWARD()
    {
        cmd = CMD;
    }
}
