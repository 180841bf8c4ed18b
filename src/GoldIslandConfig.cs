/// <summary>
/// The gold island's settings (MiscConfig.goldIslandInfo).
/// </summary>
public class GoldIslandConfig
{
}
