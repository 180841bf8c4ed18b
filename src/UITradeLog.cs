using UnityEngine;

/// <summary>
/// The log tab of the own-guild screen (UIMyTrade). The log's data and messages are not in this
/// build; the tab only shows and hides.
/// </summary>
public class UITradeLog : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
