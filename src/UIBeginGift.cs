using Google.ProtocolBuffers;

/// <summary>
/// The new server gifts window. Only the gifts the server sent and their red dot are in this
/// build.
/// </summary>
public class UIBeginGift : UIWindow
{
    /// <summary>
    /// The new server gifts the server last sent; null before any.
    /// </summary>
    public static MSGS2C_MISC_NEWAREAGIFT_INFO msgBeginGift;

    /// <summary>
    /// Whether a gift is left to take (the window's red dot).
    /// </summary>
    public static bool HaveRedTip;

    /// <summary>
    /// Works out HaveRedTip from msgBeginGift: a gift whose state is not 1 (done with) is left to
    /// take.
    /// </summary>
    public static void CheckHaveReword()
    {
        HaveRedTip = false;
        if (msgBeginGift == null || msgBeginGift.newAreaInfo == null)
            return;
        for (int i = 0; i < msgBeginGift.num && i < msgBeginGift.newAreaInfo.Length; i++)
        {
            if (msgBeginGift.newAreaInfo[i].state != 1)
            {
                HaveRedTip = true;
                return;
            }
        }
    }
}
