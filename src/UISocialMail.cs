/// <summary>
/// The social and mail window. Its pages and their data are not in this build: it opens by id,
/// keeping the page asked for and the role to chat with.
/// </summary>
public class UISocialMail : UIWindow
{
    /// <summary>
    /// Set while the social window has something new for the player (friend requests, mail,
    /// chats).
    /// </summary>
    public static bool RedTip = false;

    static int openPage;
    static int openSubPage;
    static UIChatRoleInfo openChatRole;

    /// <summary>
    /// Opens the window on page page, sub page subPage; chatRole, when given, is the role to chat
    /// with.
    /// </summary>
    public static void Open(int page = 0, int subPage = 0, UIChatRoleInfo chatRole = null)
    {
        openPage = page;
        openSubPage = subPage;
        openChatRole = chatRole;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISocialMail);
    }
}
