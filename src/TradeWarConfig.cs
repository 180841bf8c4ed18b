/// <summary>
/// The trade war's settings (MiscConfig.TradeWarInfo).
/// </summary>
public class TradeWarConfig
{
}
