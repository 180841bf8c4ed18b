/// <summary>
/// The welfare prayer's settings (MiscConfig.WPI).
/// </summary>
public class WelfarePrayInfo
{
}
