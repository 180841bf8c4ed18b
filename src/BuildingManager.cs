using UnityEngine;

/// <summary>
/// BuildingManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class BuildingManager : UnitySingleton<BuildingManager>
{
}
