/// <summary>
/// The level fund page of the recharge window. Only its refresh flags and red dot check are in
/// this build.
/// </summary>
public class UILevelFund : UIWindow
{
    /// <summary>
    /// Set when the fund was bought, so the page shows it again; brefreshItem when a reward was
    /// taken.
    /// </summary>
    public static bool brefreshUI;
    public static bool brefreshItem;

    /// <summary>
    /// Works out the page's red dot again. The fund's levels and rewards are not in this build,
    /// so there is nothing to work it out from.
    /// </summary>
    public static void CheckRed()
    {
    }
}
