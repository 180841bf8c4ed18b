/// <summary>
/// The VIP window. Only its refresh flag is in this build.
/// </summary>
public class UIVipSystem : UIWindow
{
    /// <summary>
    /// Set when the main player's VIP value or time changes, so the open window shows it again.
    /// </summary>
    public static bool bRefreshUI;
}
