using Google.ProtocolBuffers;

/// <summary>
/// The lottery records (UILottery.record). Subtype MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_RECORDS
/// of MSGS2C_MISC.
/// </summary>
public class MSGS2C_MISC_LOTTERY_LOG : MSGS2C_MISC
{
    public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_RECORDS;

    /// <summary>
    /// Records in data, oldest first.
    /// </summary>
    [MemberAttribute(0)]
    public int num;
    [MemberAttribute(1)]
    public LotteryRecord[] data;

    public MSGS2C_MISC_LOTTERY_LOG()
    {
        msgtype = SUBTYPE;
    }
}
