using Google.ProtocolBuffers;

/// <summary>
/// Client to login server: register a new account (UIRegister, sent without CRC). Command 2.
/// </summary>
public class UserLoginRegisterCmd : MsgBase
{
    public const ushort CMD = 2;

    [MemberAttribute(0, 64)]
    public string pstrName;
    [MemberAttribute(1)]
    public string pstrPassword;

    public UserLoginRegisterCmd()
    {
        cmd = CMD;
    }
}
