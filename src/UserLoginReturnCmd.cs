using Google.ProtocolBuffers;

/// <summary>
/// Login server to client: the answer to the sign-in (UserLoginnewInLoginCmd); on success the
/// server list (ServerListCmd) follows. Command 4.
/// </summary>
public class UserLoginReturnCmd : MsgBase
{
    public const ushort CMD = 4;

    /// <summary>
    /// ELoginResult.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;
    /// <summary>
    /// The account's id, sent back with the server choice (0 on failure).
    /// </summary>
    [MemberAttribute(1)]
    public uint accid;

    public UserLoginReturnCmd()
    {
        cmd = CMD;
    }
}
