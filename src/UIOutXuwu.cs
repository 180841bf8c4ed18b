/// <summary>
/// The window for leaving the void map (Xuwu). Only what it is opened for is in this build.
/// </summary>
public class UIOutXuwu : UIWindow
{
    /// <summary>
    /// What the window is opened for, set before it is opened (0: the time on the map is up).
    /// </summary>
    public static int ShowType;
}
