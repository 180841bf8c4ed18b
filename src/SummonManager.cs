using UnityEngine;

/// <summary>
/// SummonManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class SummonManager : UnitySingleton<SummonManager>
{
}
