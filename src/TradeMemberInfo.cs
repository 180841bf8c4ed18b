/// <summary>
/// One member of the player's trade (guild), as the server tells it: id, name, level, VIP level
/// and last week's contribution.
/// </summary>
public class TradeMemberInfo
{
    public uint roleid;
    public string szRoleName = string.Empty;
    public int level;
    public int vipLevel;
    /// <summary>
    /// The contribution the member gave last week.
    /// </summary>
    public uint laskWeekContribute;
}
