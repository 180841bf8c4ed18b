using UnityEngine;

/// <summary>
/// TimerManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TimerManager : UnitySingleton<TimerManager>
{
}
