/// <summary>
/// The role's data handed to the sign-in SDK (BaseSDK.SubmitGameData): what happened (dataType),
/// the role and the server it plays on.
/// </summary>
public class ExtraGameData
{
    public int dataType;
    public string roleID = string.Empty;
    public string roleName = string.Empty;
    public string roleLevel = string.Empty;
    /// <summary>
    /// When the role was made, in seconds as the server sends it.
    /// </summary>
    public uint creatTime;
    public int serverID;
    public string serverName = string.Empty;
}
