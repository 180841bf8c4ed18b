/// <summary>
/// The level fund's settings (MiscConfig.LvFund).
/// </summary>
public class LevelFundConfig
{
}
