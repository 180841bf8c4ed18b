using Google.ProtocolBuffers;

/// <summary>
/// Login server to client: the answer to the server choice (SelectServerQuestCmd): where the
/// chosen game server is and the key to sign in to it with (UserLoginGameCmd). Command 7.
/// </summary>
public class SelectServerReturnCmd : MsgBase
{
    public const ushort CMD = 7;

    /// <summary>
    /// ELoginResult.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;
    [MemberAttribute(1)]
    public int zoneid;
    /// <summary>
    /// Game server address.
    /// </summary>
    [MemberAttribute(2, 32)]
    public string ip;
    [MemberAttribute(3)]
    public int port;
    /// <summary>
    /// One-time key the game server checks.
    /// </summary>
    [MemberAttribute(4)]
    public uint loginkey;

    public SelectServerReturnCmd()
    {
        cmd = CMD;
    }
}
