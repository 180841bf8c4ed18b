using UnityEngine;

public struct WalkInfo
{
    /// <summary>
    /// Holds the ground height and whether the point is walkable.
    /// </summary>
    public float posY;
    public bool walkable;
};
