/// <summary>
/// A role of the account as the role choice lists it: its id, name and when it was made.
/// </summary>
public class SelectUserInfo
{
    public uint CharID;
    public string CharName = string.Empty;
    /// <summary>
    /// When the role was made, in seconds as the server sends it.
    /// </summary>
    public uint Createtime;
}
