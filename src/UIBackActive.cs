using UnityEngine;

/// <summary>
/// The returning players' page (UIBackSystem) of the activity window. The returning players'
/// activity (its data and messages) is not in this build: the page shows and hides, and has no
/// reward waiting.
/// </summary>
public class UIBackActive : MonoBehaviour
{
    /// <summary>
    /// Set when the returning players' activity has a reward waiting (the tab's red dot).
    /// </summary>
    public static bool HaveRedTip;

    /// <summary>
    /// Checks again whether a reward is waiting. The activity's data is not in this build, so
    /// none is.
    /// </summary>
    public static void CheckHaveRedTip()
    {
        HaveRedTip = false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

namespace Script.GuidClick { }

namespace Assets.Script.Common { }

namespace GameData { }
