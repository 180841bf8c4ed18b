/// <summary>
/// The TT channel's login screen. Only its failure flag is here.
/// </summary>
public class UITTLoginCtrl
{
    /// <summary>
    /// Set when the sign-in request could not reach the token server.
    /// </summary>
    public static bool loginFaild;
}
