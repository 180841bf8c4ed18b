using Google.ProtocolBuffers;

/// <summary>
/// What an equipment lottery draw gave (UILottery.Reward). Subtype
/// MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE of MSGS2C_MISC.
/// </summary>
public class MSGS2C_MISC_LOTTERY : MSGS2C_MISC
{
    public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE;

    /// <summary>
    /// Lottery points now.
    /// </summary>
    [MemberAttribute(0)]
    public int credit;
    /// <summary>
    /// Rewards in data: 1 or 10.
    /// </summary>
    [MemberAttribute(1)]
    public int num;
    [MemberAttribute(2)]
    public LotteryReward[] data;

    public MSGS2C_MISC_LOTTERY()
    {
        msgtype = SUBTYPE;
    }
}
