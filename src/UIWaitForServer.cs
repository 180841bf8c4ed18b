/// <summary>
/// The "waiting for the server" window, shown and hidden by UIManager.ShowServerWait. It has no
/// members of its own.
/// </summary>
public class UIWaitForServer : UIWindow
{
}
