using Google.ProtocolBuffers;

/// <summary>
/// Login server to client: the answer to a register (UserLoginRegisterCmd). Command 5.
/// </summary>
public class UserRegisterReturnCmd : MsgBase
{
    public const ushort CMD = 5;

    /// <summary>
    /// ELoginResult.
    /// </summary>
    [MemberAttribute(0)]
    public int nResult;

    public UserRegisterReturnCmd()
    {
        cmd = CMD;
    }
}
