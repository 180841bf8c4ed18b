using Google.ProtocolBuffers;

/// <summary>
/// Client to login server: enter the chosen game server (UIServerList.EnterServer through
/// NetManager.SendSelectServerQuestCmd). Command 3.
/// </summary>
public class SelectServerQuestCmd : MsgBase
{
    public const ushort CMD = 3;

    /// <summary>
    /// Account id the login server gave.
    /// </summary>
    [MemberAttribute(0)]
    public uint accid;
    /// <summary>
    /// Type of the chosen server.
    /// </summary>
    [MemberAttribute(1)]
    public int gametype;
    /// <summary>
    /// Id of the chosen server.
    /// </summary>
    [MemberAttribute(2)]
    public int zoneid;
    /// <summary>
    /// Highest server id of the list.
    /// </summary>
    [MemberAttribute(3)]
    public int zoneindex;
    [MemberAttribute(4)]
    public int nettype;

    public SelectServerQuestCmd()
    {
        cmd = CMD;
    }
}
