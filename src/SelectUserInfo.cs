/// <summary>
/// A role of the account as the role choice lists it: its id, name and when it was made.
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
}
