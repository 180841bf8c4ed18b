/// <summary>
/// The adventure rewards window. Only its refresh flags are in this build.
/// </summary>
public class UIAdventureReward : UIWindow
{
    /// <summary>
    /// Set when an adventure reward was taken, so the window shows it again; bRefreshAll when the
    /// whole list is to be shown again.
    /// </summary>
    public static bool bRefresh;
    public static bool bRefreshAll;
}
