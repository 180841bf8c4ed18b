/// <summary>
/// The drawing compose window. Only the flags the goods tip sets are in this build.
/// </summary>
public class UIDrawingCompose : UIWindow
{
    /// <summary>
    /// The goods (server id) to take out of the window's slots, and the flag that has the window
    /// take it out.
    /// </summary>
    public static uint outID;
    public static bool bRefreshOut;
}
