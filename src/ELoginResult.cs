/// <summary>
/// Result codes of the login and game servers' answers on the way into the game (sign-in,
/// register, server choice, game server sign-in). The client shows string 109100 + code for a
/// code other than Success.
/// </summary>
public enum ELoginResult
{
    Success = 0,
    /// <summary>
    /// No account of that name.
    /// </summary>
    NoAccount = 1,
    WrongPassword = 2,
    /// <summary>
    /// Register: the name is taken.
    /// </summary>
    NameTaken = 3,
    /// <summary>
    /// Empty or too long name or password.
    /// </summary>
    BadNameOrPassword = 4,
    /// <summary>
    /// The chosen server is not in the list.
    /// </summary>
    NoServer = 5,
    /// <summary>
    /// The game server does not know the sign-in (sign in again).
    /// </summary>
    NotSignedIn = 6,
    /// <summary>
    /// The role asked for is not one of the account's.
    /// </summary>
    NoRole = 7,
}
