using UnityEngine;

/// <summary>
/// The guild list page of the trade window, shown while the player is in no guild. The list's
/// data and messages are not in this build; the page only shows and hides.
/// </summary>
public class UITradeList : MonoBehaviour
{
    public void ShowThis()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
