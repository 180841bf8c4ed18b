/// <summary>
/// The friend system's settings (MiscConfig.friendsInfo).
/// </summary>
public class FriendConfig
{
}
