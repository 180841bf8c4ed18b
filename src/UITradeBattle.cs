/// <summary>
/// The trade battle (city war) window. HaveRedTip tells whether it has something waiting for the
/// player.
/// </summary>
public class UITradeBattle : UIWindow
{
    public static bool HaveRedTip;
    /// <summary>
    /// The world level, from the server.
    /// </summary>
    public static int WolrdLv;
}
