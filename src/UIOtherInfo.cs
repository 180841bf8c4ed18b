/// <summary>
/// The window showing another player's info. Its pages and their data are not in this build: it
/// opens by id, keeping the role asked for.
/// </summary>
public class UIOtherInfo : UIWindow
{
    /// <summary>
    /// The role whose info was last asked for.
    /// </summary>
    public static uint checkRoleID;

    /// <summary>
    /// Opens the window on that role's info.
    /// </summary>
    public static void CheckInfo(uint roleID)
    {
        checkRoleID = roleID;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIOtherInfo);
    }
}
