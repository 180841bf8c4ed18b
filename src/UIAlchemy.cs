/// <summary>
/// The alchemy (gem to gold) window. Only the values the server sends it are in this build.
/// </summary>
public class UIAlchemy : UIWindow
{
    /// <summary>
    /// The day's alchemy target value, from the server's country variables.
    /// </summary>
    public static int daytargetvalue;
    /// <summary>
    /// Set when the day's hire count changes, so the window shows it again.
    /// </summary>
    public static bool refeshDay;
    /// <summary>
    /// Set when a goblin has been hired.
    /// </summary>
    public static bool HireGoblin;
}
