/// <summary>
/// A role of the account as the role choice lists it: its id, name, when it was made and whether
/// its name must change.
/// </summary>
public class SelectUserInfo
{
    [MemberAttribute(0)]
    public uint CharID;
    [MemberAttribute(1, 32)]
    public string CharName = string.Empty;
    /// <summary>
    /// When the role was made, in seconds as the server sends it.
    /// </summary>
    [MemberAttribute(2)]
    public uint Createtime;
    /// <summary>
    /// 1 when the role's name must change before it enters the game: the role list opens the
    /// rename window (UIReName), whose SelectChangeName the server answers by entering.
    /// </summary>
    [MemberAttribute(3)]
    public byte ChangeName;
}
