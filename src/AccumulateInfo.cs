/// <summary>
/// One tier of a cumulative recharge or spending activity (MSGS2C_PRE_CUMURECHARGE,
/// MSGS2C_PRE_CUMUCOST).
/// </summary>
public class AccumulateInfo
{
    [MemberAttribute(0)]
    public int nID;
    /// <summary>
    /// Amount the tier needs.
    /// </summary>
    [MemberAttribute(1)]
    public uint nNeedRecharge;
    /// <summary>
    /// 1: claimed.
    /// </summary>
    [MemberAttribute(2)]
    public int flag;
}
