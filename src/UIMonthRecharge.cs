using Google.ProtocolBuffers;

/// <summary>
/// The month card page of the recharge window: the card's day (UIRechargeSyetem.monthCardMsg,
/// 0 when the player has none) and whether today's reward is waiting (its red dot).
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
    /// day is not among the days taken. The window's own dot (UIRechargeSyetem.HaveRedTip) follows it.
    /// </summary>
    public static void CheckRed()
    {
        MSGS2C_MISC_MCARD_STATUS card = UIRechargeSyetem.monthCardMsg;
        HaveRedTip = card != null && card.curday > 0 && !card.getDay.Contains(card.curday);
        UIRechargeSyetem.HaveRedTip = HaveRedTip;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        MSGS2C_MISC_MCARD_STATUS card = UIRechargeSyetem.monthCardMsg;
        transform.FindChild("Lab_Day").GetComponent<UILabel>().text = (card == null ? 0 : card.curday).ToString();
        CheckRed();
        transform.FindChild("sprRedTip").gameObject.SetActive(HaveRedTip);
    }

    private void FixedUpdate()
    {
        if (bRefreshUI || bRefreshItem)
        {
            bRefreshUI = false;
            bRefreshItem = false;
            if (gameObject.activeSelf)
                Show();
        }
    }
}
