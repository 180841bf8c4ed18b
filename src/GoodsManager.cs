using UnityEngine;

/// <summary>
/// GoodsManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class GoodsManager : UnitySingleton<GoodsManager>
{
}
