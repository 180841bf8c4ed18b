/// <summary>
/// The welfare window. HaveRedTip tells whether it has a reward waiting for the player.
/// </summary>
public class UIWelfare : UIWindow
{
    public static bool HaveRedTip;
}
