/// <summary>
/// One lottery record (MSGS2C_MISC_LOTTERY_LOG).
/// </summary>
public class LotteryRecord
{
    /// <summary>
    /// Server seconds.
    /// </summary>
    [MemberAttribute(0)]
    public uint lottime;
    /// <summary>
    /// LOTTYPESTR.
    /// </summary>
    [MemberAttribute(1)]
    public int lottype;
    /// <summary>
    /// String id of the goods name.
    /// </summary>
    [MemberAttribute(2)]
    public int nameindex;
    /// <summary>
    /// EMyColor.
    /// </summary>
    [MemberAttribute(3)]
    public int qualityid;
    [MemberAttribute(4)]
    public int count;
}
