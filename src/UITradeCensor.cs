using UnityEngine;

/// <summary>
/// The approval tab of the own-guild screen (UIMyTrade): the requests to join. The request list
/// (its data and messages) is not in this build; the tab only shows and hides.
/// </summary>
public class UITradeCensor : MonoBehaviour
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
    /// Shows the request list again. The list is not in this build, so there is nothing to show.
    /// </summary>
    public void RefreshDataShow()
    {
    }
}
