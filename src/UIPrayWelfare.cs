/// <summary>
/// The prayer page of the welfare window. Only what the server's prayer notice sets is in this
/// build.
/// </summary>
public class UIPrayWelfare : UIWindow
{
    /// <summary>
    /// The prayer effect to play, 1 and up (the prayer's type + 1); 0 for none.
    /// </summary>
    public static int showEffect;
    /// <summary>
    /// Set when a prayer was answered, so the page shows it again.
    /// </summary>
    public static bool refreshUI;
}
