using UnityEngine;

/// <summary>
/// BuildingManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class BuildingManager : UnitySingleton<BuildingManager>
{
    /// <summary>
    /// The building the main player rides; null when none.
    /// </summary>
    public Building MainBuilding;

    /// <summary>
    /// Id of the building the main player rides; 0 when none.
    /// </summary>
    public uint MainBuildingID;
}
