using UnityEngine;

/// <summary>
/// Holds one portal: its own id, the target map in tomap, toIndex on that map, and its world
/// position.
/// </summary>
public struct ScenePortalInfo
{
    public int id;
    public int tomap;
    public int toIndex;
    public Vector3 pos;
};
