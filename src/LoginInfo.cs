using System.Collections.Generic;

/// <summary>
/// The signed-in account and the chosen server.
/// </summary>
public static class LoginInfo
{
    public static string UserID = string.Empty;
    public static string PassWord = string.Empty;
    public static string SDKUserID = string.Empty;
    public static int ConnetType;
    public static int CurChoseServerId;
    public static string CurChoseServerName = string.Empty;
    /// <summary>
    /// Type of the chosen server (ServerInfo.gametype).
    /// </summary>
    public static int CurChoseServerType;
    /// <summary>
    /// State of the chosen server (ServerInfo.state).
    /// </summary>
    public static int CurChoseServerState;
    /// <summary>
    /// Group of the chosen server (ServerInfo.zoneindex).
    /// </summary>
    public static int CurChoseMaxServerID;

    /// <summary>
    /// The account's id from the login server's answer to the sign-in.
    /// </summary>
    public static uint Accid;
    /// <summary>
    /// The server list from the login server, by group (ServerInfo.zoneindex), in the order sent.
    /// </summary>
    public static Dictionary<int, List<ServerInfo>> ServerList = new Dictionary<int, List<ServerInfo>>();
    /// <summary>
    /// Server the account entered last, 0 for none.
    /// </summary>
    public static int LastServerID;
    /// <summary>
    /// The account's roles on the chosen server, from the game server.
    /// </summary>
    public static List<SelectUserInfo> RoleList = new List<SelectUserInfo>();

    /// <summary>
    /// Which of the app config's login server addresses the sign-in used (APPNetType), told to
    /// the login server with the server choice.
    /// </summary>
    public static int NetType
    {
        get { return ConnetType; }
    }

    /// <summary>
    /// The server of that id in the server list, or null.
    /// </summary>
    public static ServerInfo GetServerInfo(int zoneid)
    {
        foreach (List<ServerInfo> group in ServerList.Values)
        {
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i].zoneid == zoneid)
                    return group[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The server the account entered last, or null when there is none or it is not in the list.
    /// </summary>
    public static ServerInfo CheckLastServer()
    {
        return LastServerID == 0 ? null : GetServerInfo(LastServerID);
    }

    /// <summary>
    /// Makes that server the chosen one; its group comes from the server list.
    /// </summary>
    public static void SetChoseServerInfo(int zoneid, int state, int gametype, string name)
    {
        CurChoseServerId = zoneid;
        CurChoseServerState = state;
        CurChoseServerType = gametype;
        CurChoseServerName = name;
        ServerInfo info = GetServerInfo(zoneid);
        CurChoseMaxServerID = info == null ? 0 : info.zoneindex;
    }
}
