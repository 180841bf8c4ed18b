using UnityEngine;

/// <summary>
/// The main player's buff list on the main screen (part "UIBuffs" of UITopLeft). BuffCount is the
/// number of buffs the player has, which the main screen shows beside its buff button.
/// </summary>
public class UIBuffShow : MonoBehaviour
{
    public static int BuffCount;

    /// <summary>
    /// Shows the buff list.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the buff list (its Btn_Close).
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
