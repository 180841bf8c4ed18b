/// <summary>
/// The recharge and VIP window (id UIRechargeSystem). wantOpenUI is the page it is asked to open
/// on; HaveRedTip tells whether it has something waiting for the player (its red dot).
/// </summary>
public class UIRechargeSyetem : UIWindow
{
    public static UIRecSyetem_Type wantOpenUI = UIRecSyetem_Type.NULL;
    public static bool HaveRedTip;
}
