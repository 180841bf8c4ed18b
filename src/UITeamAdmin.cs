/// <summary>
/// The team window, opened from the left panel's team list. Its view and the team's messages are
/// not in this build, so it opens empty.
/// </summary>
public class UITeamAdmin : UIWindow
{
}
