/// <summary>
/// One member of the player's trade (guild), as the server tells it: id, name, level, VIP level
/// and last week's contribution.
/// </summary>
public class TradeMemberInfo
{
    [MemberAttribute(0)]
    public uint roleid;
    [MemberAttribute(1, 32)]
    public string szRoleName = string.Empty;
    [MemberAttribute(2)]
    public int level;
    [MemberAttribute(3)]
    public int vipLevel;
    /// <summary>
    /// The contribution the member gave last week.
    /// </summary>
    [MemberAttribute(4)]
    public uint laskWeekContribute;
}
