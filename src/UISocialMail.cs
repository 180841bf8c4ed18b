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

    /// <summary>
    /// The role last asked into the player's team (InviteTeam). Team invites' message is not in
    /// this build; the name is kept.
    /// </summary>
    public static string inviteTeamName = string.Empty;

    /// <summary>
    /// Asks the role of that name into the player's team.
    /// </summary>
    public static void InviteTeam(string name)
    {
        inviteTeamName = name;
    }

    /// <summary>
    /// The relation last asked for (SendChangeSocial) and the role's name. The relations' message
    /// is not in this build; the request is kept.
    /// </summary>
    public static E_NRELATION_TYPE changeSocialType;
    public static string changeSocialName = string.Empty;

    /// <summary>
    /// Asks to make the role of that name a relation of that type (a friend, ...).
    /// </summary>
    public static void SendChangeSocial(E_NRELATION_TYPE type, string name)
    {
        changeSocialType = type;
        changeSocialName = name;
    }
}
