/// <summary>
/// The activity preview window. Only its refresh flag is in this build.
/// </summary>
public class UIActiveYuGao : UIWindow
{
    /// <summary>
    /// Set when the activities' states change, so the open window shows them again.
    /// </summary>
    public static bool bRefresh;
    /// <summary>
    /// The country variable (szVarName) of the activity the server last reported as over.
    /// </summary>
    public static string isDeathStr = string.Empty;
}
