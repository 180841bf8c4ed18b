using UnityEngine;

/// <summary>
/// The other-guilds tab of the own-guild screen (UIMyTrade): allied and enemy guilds. Their data
/// and messages are not in this build; the tab only shows and hides.
/// </summary>
public class UITradeSocialInfo : MonoBehaviour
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
    /// Shows the guild list again. The list is not in this build, so there is nothing to show.
    /// </summary>
    public void ShowUIListData()
    {
    }
}
