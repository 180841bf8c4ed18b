/// <summary>
/// The genie (pet) window. Its pages and data are not in this build; it opens by id.
/// </summary>
public class UIGenie : UIWindow
{
    /// <summary>
    /// Set while the genie has something for the player to do.
    /// </summary>
    public static bool HaveRedTip = false;
}
