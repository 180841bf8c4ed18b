/// <summary>
/// Where the sign-in with the login server stands.
/// </summary>
public enum ELoginState
{
    /// <summary>
    /// Nothing sent yet.
    /// </summary>
    LS_None = 0,
    /// <summary>
    /// The account was sent; the login server's answer is awaited.
    /// </summary>
    LS_Login,
}
