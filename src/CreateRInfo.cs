/// <summary>
/// An occupation's description on the role creation screen (MiscConfig.crInfo).
/// </summary>
public class CreateRInfo
{
}
