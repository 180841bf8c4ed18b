using UnityEngine;

/// <summary>
/// The guild war tab of the own-guild screen (UIMyTrade). The war's data and messages are not in
/// this build; the tab only shows and hides.
/// </summary>
public class UIMyTradeWar : MonoBehaviour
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
