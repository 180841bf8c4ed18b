using UnityEngine;

/// <summary>
/// TeamManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TeamManager : UnitySingleton<TeamManager>
{
}
