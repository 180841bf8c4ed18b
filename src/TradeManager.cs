using UnityEngine;

/// <summary>
/// TradeManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TradeManager : UnitySingleton<TradeManager>
{
    /// <summary>
    /// Shows the tip that the trade war has started. The trade war, its config and its tip are not
    /// in this build, so there is no tip to show.
    /// </summary>
    public void ShowTradeWarStartTip()
    {
    }

    /// <summary>
    /// Set while the trade (guild) side has something new for the player.
    /// </summary>
    public static bool RedTip = false;

    /// <summary>
    /// The trade (family) table; empty until the table is loaded.
    /// </summary>
    public TradeConfig tradeConfig = new TradeConfig();
}
