/// <summary>
/// The signed-in account and the chosen server.
/// </summary>
public static class LoginInfo
{
    public static string UserID = string.Empty;
    public static string PassWord = string.Empty;
    public static string SDKUserID = string.Empty;
    public static int ConnetType;
    public static int CurChoseServerId;
    public static string CurChoseServerName = string.Empty;
}
