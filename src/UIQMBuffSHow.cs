/// <summary>
/// The activity buffs window. Only its red dot check is in this build.
/// </summary>
public class UIQMBuffSHow : UIWindow
{
    /// <summary>
    /// Works out the window's red dot again. The activity buffs and their data are not in this
    /// build, so there is nothing to work it out from.
    /// </summary>
    public static void CheckRed()
    {
    }
}
