using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: sign in with the key the login server gave (SelectServerReturnCmd);
/// the game server answers with the role list (SelectUserInfoListCmd). Command 104.
/// </summary>
public class UserLoginGameCmd : MsgBase
{
    public const ushort CMD = 104;

    [MemberAttribute(0)]
    public uint accid;
    [MemberAttribute(1)]
    public uint loginkey;
    [MemberAttribute(2)]
    public int zoneid;

    public UserLoginGameCmd()
    {
        cmd = CMD;
    }
}
