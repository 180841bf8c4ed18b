using UnityEngine;

/// <summary>
/// PoolManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class PoolManager : UnitySingleton<PoolManager>
{
}
