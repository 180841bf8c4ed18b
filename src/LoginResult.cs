/// <summary>
/// The answer of a sign-in: whether it succeeded, whether it was a switch to another account,
/// the account's id, name and token, and the device MAC the sign-in was made from.
/// </summary>
public class LoginResult
{
    public bool isSuc;
    public bool isSwitchAccount;
    public string sdkUserID = string.Empty;
    public string sdkUsername = string.Empty;
    public string token = string.Empty;
    public string mac = string.Empty;
}
