/// <summary>
/// The auction house's sell page: the goods to put up for sale, handed over before the page
/// shows. The page itself is not in this build.
/// </summary>
public class UIAuctionSell
{
    /// <summary>
    /// The goods to sell.
    /// </summary>
    public static Goods sellGoods;
    /// <summary>
    /// Set when the page is opened straight from the goods tip.
    /// </summary>
    public static bool bShortcut;
    /// <summary>
    /// Set to have the page put sellGoods in its sell slot.
    /// </summary>
    public static bool bRefreshPut;
}
