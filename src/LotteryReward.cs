/// <summary>
/// One reward of an equipment lottery draw (MSGS2C_MISC_LOTTERY).
/// </summary>
public class LotteryReward
{
    /// <summary>
    /// Pet got, 0 for goods.
    /// </summary>
    [MemberAttribute(0)]
    public int petid;
    /// <summary>
    /// String id of the goods name.
    /// </summary>
    [MemberAttribute(1)]
    public int nameIndex;
    [MemberAttribute(2, 32)]
    public string iconName;
    /// <summary>
    /// EMyColor of the goods.
    /// </summary>
    [MemberAttribute(3)]
    public int qualityID;
    [MemberAttribute(4)]
    public int count;
    /// <summary>
    /// 0 for none.
    /// </summary>
    [MemberAttribute(5)]
    public int effectID;
}
