using UnityEngine;

/// <summary>
/// TradeManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TradeManager : UnitySingleton<TradeManager>
{
}
