/// <summary>
/// The offline experience window. Its data is not in this build; it opens by id.
/// </summary>
public class UIOfflineExp : UIWindow
{
    /// <summary>
    /// The experience earned offline that the server has reported and the player has not taken;
    /// 0 for none.
    /// </summary>
    public static ulong MsgForOfflineExp = 0;
}
