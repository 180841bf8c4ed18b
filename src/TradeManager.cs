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

    /// <summary>
    /// The trade (family) name of each player the game has been told of, by player id.
    /// </summary>
    public System.Collections.Generic.Dictionary<uint, string> tradeNames = new System.Collections.Generic.Dictionary<uint, string>();

    /// <summary>
    /// The trade name of that player; empty when the player is in none the game knows of.
    /// </summary>
    public string GetTradeNameByPlayerID(uint playerID)
    {
        string name;
        return tradeNames.TryGetValue(playerID, out name) ? name : string.Empty;
    }
}
