/// <summary>
/// One new server gift (MSGS2C_MISC_NEWAREAGIFT_INFO).
/// </summary>
public class stNewAreaGift
{
    /// <summary>
    /// 1: done with; anything else leaves the gift to take.
    /// </summary>
    [MemberAttribute(0)]
    public int state;
}
