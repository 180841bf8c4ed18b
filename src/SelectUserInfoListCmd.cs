using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the account's roles on this server, the answer to UserLoginGameCmd
/// (NetManager.OnSelectUserInfoList). Command 105.
/// </summary>
public class SelectUserInfoListCmd : MsgBase
{
    public const ushort CMD = 105;

    /// <summary>
    /// ELoginResult.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;
    [MemberAttribute(1)]
    public SelectUserInfo[] data;

    public SelectUserInfoListCmd()
    {
        cmd = CMD;
    }
}
