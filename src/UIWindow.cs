using UnityEngine;

/// <summary>
/// Base of the game's windows. UIManager makes a window, calls InitUI once, then Show; Hide
/// hides it. The window's id is the one it was opened under.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public UI_ID_NAME ID;

    public virtual void InitUI()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Forgets the window to open again when this one closes (UIManager's re-open data). That
    /// data is not in this build, so there is nothing to forget.
    /// </summary>
    public void ClearReOpenInfo()
    {
    }
}
