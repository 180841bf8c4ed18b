/// <summary>
/// The recharge page of the recharge window. Only its refresh flags and red dot check are in this
/// build.
/// </summary>
public class UIRecharge : UIWindow
{
    /// <summary>
    /// Set when a recharge arrived, so the page shows it again; bRefreshVIP when the VIP part is
    /// to be shown again.
    /// </summary>
    public static bool bRefreshUI;
    public static bool bRefreshVIP;

    /// <summary>
    /// Works out the page's red dot again. The recharge rewards and their data are not in this
    /// build, so there is nothing to work it out from.
    /// </summary>
    public static void CheckRed()
    {
    }
}
