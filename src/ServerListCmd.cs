using Google.ProtocolBuffers;

/// <summary>
/// Login server to client: the game servers to choose from, sent after a successful sign-in
/// (NetManager.OnServerList fills LoginInfo.ServerList). Command 6.
/// </summary>
public class ServerListCmd : MsgBase
{
    public const ushort CMD = 6;

    /// <summary>
    /// Server the account entered last, 0 for none.
    /// </summary>
    [MemberAttribute(0)]
    public int lastzoneid;
    [MemberAttribute(1)]
    public ServerInfo[] data;

    public ServerListCmd()
    {
        cmd = CMD;
    }
}
