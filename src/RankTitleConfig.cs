/// <summary>
/// The rank titles' settings (MiscConfig.rankInfo).
/// </summary>
public class RankTitleConfig
{
}
