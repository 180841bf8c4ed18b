using Google.ProtocolBuffers;

/// <summary>
/// The lottery's time: when the next free totem draw comes, in server seconds (the script value
/// "LotteryRune"). Subtype MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_REMAIN of MSGS2C_MISC.
/// </summary>
public class MSGS2C_MISC_LOTTERY_TIME : MSGS2C_MISC
{
    public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_GOLDENAGE_REMAIN;

    [MemberAttribute(0)]
    public int time;

    public MSGS2C_MISC_LOTTERY_TIME()
    {
        msgtype = SUBTYPE;
    }
}
