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
}
