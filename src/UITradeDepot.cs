/// <summary>
/// The trade (family) depot: goods donated to it and goods exchanged from it. The window is not
/// in this build; the donation and the exchange asked last are kept for it.
/// </summary>
public class UITradeDepot
{
    /// <summary>
    /// The goods (server id) asked to be donated, and the depot's goods asked in exchange.
    /// </summary>
    public static uint askDonateGoodsID;
    public static uint askExchangeID;

    /// <summary>
    /// Asks to donate that goods to the depot.
    /// </summary>
    public static void AskJX(uint goodsID)
    {
        askDonateGoodsID = goodsID;
    }

    /// <summary>
    /// Asks to exchange for that depot goods.
    /// </summary>
    public static void AskDH(uint exchangeID)
    {
        askExchangeID = exchangeID;
    }
}
