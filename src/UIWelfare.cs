/// <summary>
/// The welfare window. HaveRedTip tells whether it has a reward waiting for the player.
/// </summary>
public class UIWelfare : UIWindow
{
    public static bool HaveRedTip;
    /// <summary>
    /// Set when a page's reward changed, so the open window shows its red dots again.
    /// </summary>
    public static bool ReSetRedTipShow;
}
