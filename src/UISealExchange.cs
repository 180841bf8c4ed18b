/// <summary>
/// The seal exchange window. Only its refresh flag is in this build.
/// </summary>
public class UISealExchange : UIWindow
{
    /// <summary>
    /// Set when an exchange succeeded, so the open window shows the seals again.
    /// </summary>
    public static bool refresh;
}
