using UnityEngine;

/// <summary>
/// The equipment window's refine (recast) tab. Refining and its data are not in this build: the
/// tab shows and hides, and there is nothing to refine.
/// </summary>
public class UIRefine : MonoBehaviour
{
    /// <summary>
    /// Set by CheckEquipCanRefine while some equipment can be refined.
    /// </summary>
    public static bool RedTip = false;

    /// <summary>
    /// Checks whether some equipment can be refined. The refine costs are not in this build, so
    /// none can.
    /// </summary>
    public static void CheckEquipCanRefine()
    {
        RedTip = false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void HIde()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Goes on with the refine the server's tip interrupted. No refine is started in this build,
    /// so there is none to go on with.
    /// </summary>
    public void ContinueTryRefine()
    {
    }
}
