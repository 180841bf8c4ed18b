using UnityEngine;

/// <summary>
/// The members tab of the own-guild screen (UIMyTrade). Its member list, notice and guild info
/// (their data and messages) are not in this build; the tab only shows and hides.
/// </summary>
public class UITradeMembers : MonoBehaviour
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
    /// Shows the member list again. The list is not in this build, so there is nothing to show.
    /// </summary>
    public void RefreshDataShow()
    {
    }

    /// <summary>
    /// Shows the guild notice again. The notice is not in this build, so there is nothing to show.
    /// </summary>
    public void SetNotice()
    {
    }

    /// <summary>
    /// Shows the guild's own info again. That info is not in this build, so there is nothing to
    /// show.
    /// </summary>
    public void showMyTradeInfo()
    {
    }
}
