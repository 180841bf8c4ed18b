/// <summary>
/// What to send once the login server's socket has connected (NetManager.LS_Socket).
/// </summary>
public enum ESocketNext
{
    _None = 0,
    /// <summary>
    /// Send the account sign-in (SDKManager.sdk.LS_SendLoginMsg with LoginInfo's account).
    /// </summary>
    _Login,
    /// <summary>
    /// Send the register of LoginInfo's account (NetManager.LS_Register).
    /// </summary>
    _Register,
}
