/// <summary>
/// The recharge and VIP window (id UIRechargeSystem). wantOpenUI is the page it is asked to open
/// on; HaveRedTip tells whether it has something waiting for the player (its red dot).
/// </summary>
public class UIRechargeSyetem : UIWindow
{
    public static UIRecSyetem_Type wantOpenUI = UIRecSyetem_Type.NULL;
    public static bool HaveRedTip;
    /// <summary>
    /// Set when a page's red dot changed, so the open window shows the dots again.
    /// </summary>
    public static bool bRefreshRed;
    /// <summary>
    /// The month card status the server last sent; null before any.
    /// </summary>
    public static Google.ProtocolBuffers.MSGS2C_MISC_MCARD_STATUS monthCardMsg;
}
