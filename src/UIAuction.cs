/// <summary>
/// The auction house. Only the flag the goods tip sets before opening it is in this build.
/// </summary>
public class UIAuction : UIWindow
{
    /// <summary>
    /// Set to have the window open straight on its sell page, with the goods of
    /// UIAuctionSell.sellGoods.
    /// </summary>
    public static bool shortcutSell;
}
