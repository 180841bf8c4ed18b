using UnityEngine;

/// <summary>
/// FBManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class FBManager : UnitySingleton<FBManager>
{
}
