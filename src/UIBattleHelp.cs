/// <summary>
/// The battle help window of a map. Only the help it is to show is in this build.
/// </summary>
public class UIBattleHelp : UIWindow
{
    /// <summary>
    /// The help the window shows, set before it is opened.
    /// </summary>
    public static int helpDescID;
}
