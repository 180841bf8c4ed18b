using UnityEngine;

/// <summary>
/// The day-target panel of the activity window. Only its refresh flag is in this build.
/// </summary>
public class UIDayTargetActive : MonoBehaviour
{
    /// <summary>
    /// Set when the day's targets change, so the panel shows them again.
    /// </summary>
    public static bool bRefresh;
}
