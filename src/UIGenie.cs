/// <summary>
/// The genie (pet) window. Its pages and data are not in this build; it opens by id.
/// </summary>
public class UIGenie : UIWindow
{
    /// <summary>
    /// Set while the genie has something for the player to do.
    /// </summary>
    public static bool HaveRedTip = false;

    /// <summary>
    /// The view the genie's level page (UIGenieUp) opens on next: 1 its soul list; 0 for its
    /// own. The page clears it when it opens.
    /// </summary>
    public static int SpecialID2;
}
