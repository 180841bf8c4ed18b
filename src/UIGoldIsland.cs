/// <summary>
/// The gold island (treasure) window. Only its refresh flag is in this build.
/// </summary>
public class UIGoldIsland : UIWindow
{
    /// <summary>
    /// Set when the treasure changes, so the open window shows it again.
    /// </summary>
    public static bool bRefresh;
}
