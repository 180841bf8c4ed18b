/// <summary>
/// One reward of a totem lottery draw (MSGS2C_TOTEM_LOTTERY).
/// </summary>
public class TotemLoResult
{
    /// <summary>
    /// Goods index of the rune.
    /// </summary>
    [MemberAttribute(0)]
    public int runeid;
    [MemberAttribute(1)]
    public int count;
    /// <summary>
    /// 0 for none.
    /// </summary>
    [MemberAttribute(2)]
    public int effectID;
}
