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

    /// <summary>
    /// Hides the window, and opens the window set to open again when this one closes
    /// (UIManager.SetUIReOpenData).
    /// </summary>
    public virtual void Hide()
    {
        gameObject.SetActive(false);
        UIManager.ReOpenAfter(ID);
    }

    /// <summary>
    /// Forgets the window to open again when this one closes.
    /// </summary>
    public void ClearReOpenInfo()
    {
        UIManager.reOpenData.Remove(ID);
    }
}
