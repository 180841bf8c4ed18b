using UnityEngine;

/// <summary>
/// The magic panel of the left panel (its part "UIMagic"). Only hiding it and its refresh flag
/// are in this build.
/// </summary>
public class UIMagicLeft : MonoBehaviour
{
    /// <summary>
    /// Set when the panel's data changes, so the shown panel shows it again.
    /// </summary>
    public static bool bRefresh;

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
