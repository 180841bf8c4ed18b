using UnityEngine;

/// <summary>
/// The equipment window's inlay tab. Inlaying and its stones are not in this build: the tab
/// shows and hides, and shows no goods.
/// </summary>
public class UIInlay : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the chosen goods again after its stones changed. The tab shows no goods in this
    /// build, so there is nothing to show again.
    /// </summary>
    public void RefreshCurGood()
    {
    }
}
