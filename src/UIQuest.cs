/// <summary>
/// The quest window. Only what the other windows set before opening it is in this build.
/// </summary>
public class UIQuest : UIWindow
{
    /// <summary>
    /// The page the window opens on (1: the quest given in wantOpenWeiJieQuest, 2: the family
    /// quest list).
    /// </summary>
    public static int wantOpenUI;
    /// <summary>
    /// The quest not taken yet that the window opens on.
    /// </summary>
    public static Quest wantOpenWeiJieQuest;
}
