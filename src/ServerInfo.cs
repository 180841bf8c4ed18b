/// <summary>
/// One game server of the server list (ServerListCmd, LoginInfo.ServerList).
/// </summary>
public class ServerInfo
{
    /// <summary>
    /// Server id.
    /// </summary>
    [MemberAttribute(0)]
    public int zoneid;
    /// <summary>
    /// The group the list shows it under.
    /// </summary>
    [MemberAttribute(1)]
    public int zoneindex;
    [MemberAttribute(2, 32)]
    public string szName;
    /// <summary>
    /// Load or open state, shown as the state sprite.
    /// </summary>
    [MemberAttribute(3)]
    public int state;
    [MemberAttribute(4)]
    public int gametype;
    /// <summary>
    /// 2: recommended.
    /// </summary>
    [MemberAttribute(5)]
    public int mark;
    /// <summary>
    /// The account's roles on this server.
    /// </summary>
    [MemberAttribute(6)]
    public int userNum;
}
