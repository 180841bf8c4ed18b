/// <summary>
/// The bag window's flags: set to have the bag redraw what it shows, and the page it turns to.
/// The window itself is not in this build.
/// </summary>
public class UI_Package
{
    public static bool bRefreshCurShow;
    public static int PageType;
}
