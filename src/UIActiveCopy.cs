/// <summary>
/// The timed activity copies window. Only its refresh flag is in this build.
/// </summary>
public class UIActiveCopy : UIWindow
{
    /// <summary>
    /// Set when the timed activities change, so the open window shows them again.
    /// </summary>
    public static bool bRefresh;
}
