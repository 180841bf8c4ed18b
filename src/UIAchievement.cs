/// <summary>
/// The achievement window. Its pages and data are not in this build; it opens by id.
/// </summary>
public class UIAchievement : UIWindow
{
    /// <summary>
    /// Set while an achievement reward waits to be taken.
    /// </summary>
    public static bool RetTip = false;
}
