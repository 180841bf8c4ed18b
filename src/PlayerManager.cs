using UnityEngine;

/// <summary>
/// PlayerManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class PlayerManager : UnitySingleton<PlayerManager>
{
}
