/// <summary>
/// The game's own accounts: the player types an account and password in the login window, and
/// SDKManager.LS_login sends them to the game's login server (BaseSDK.LS_SendLoginMsg). No
/// platform sign-in and no store: BaseSDK's plain answers stand (Pay takes no payment).
/// </summary>
public class MySDK : BaseSDK
{
}
