/// <summary>
/// The welfare window. HaveRedTip tells whether it has a reward waiting for the player. Its page
/// in this build is the invitation (UIInvitation).
/// </summary>
public class UIWelfare : UIWindow
{
    public static bool HaveRedTip;
    /// <summary>
    /// Set when a page's reward changed, so the open window shows its red dots again.
    /// </summary>
    public static bool ReSetRedTipShow;

    public override void Show()
    {
        base.Show();
        transform.FindChild("UIInvitation").GetComponent<UIInvitation>().Show();
    }
}
