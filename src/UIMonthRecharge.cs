using Google.ProtocolBuffers;

/// <summary>
/// The month card page of the recharge window. Only its refresh flags and red dot are in this
/// build.
/// </summary>
public class UIMonthRecharge : UIWindow
{
    /// <summary>
    /// Set when the card was bought, so the page shows it again; bRefreshItem when a day was
    /// taken.
    /// </summary>
    public static bool bRefreshUI;
    public static bool bRefreshItem;

    /// <summary>
    /// Whether today's reward of the month card is left to take (the page's red dot).
    /// </summary>
    public static bool HaveRedTip;

    /// <summary>
    /// Works out HaveRedTip from the month card status (UIRechargeSyetem.monthCardMsg): today's
    /// day is not among the days taken.
    /// </summary>
    public static void CheckRed()
    {
        MSGS2C_MISC_MCARD_STATUS card = UIRechargeSyetem.monthCardMsg;
        HaveRedTip = card != null && card.curday > 0 && !card.getDay.Contains(card.curday);
    }
}
