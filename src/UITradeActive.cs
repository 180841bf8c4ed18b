using UnityEngine;

/// <summary>
/// The buildings tab of the own-guild screen (UIMyTrade): it shows the trade skills (UITradeSkill)
/// and the trade's daily activity (UITradeTarget). The guild's buildings themselves (their data
/// and messages) are not in this build.
/// </summary>
public class UITradeActive : MonoBehaviour
{
    /// <summary>
    /// The building to focus when the tab next shows, as a go-way link asked (GoWayInfo
    /// SpecialType2); 0 for none.
    /// </summary>
    public static int ClickBuildPos;

    public void Show()
    {
        gameObject.SetActive(true);
        transform.FindChild("UITradeSkill").GetComponent<UITradeSkill>().Show();
        transform.FindChild("UITradeTarget").GetComponent<UITradeTarget>().Show();
    }

    public void Hide()
    {
        transform.FindChild("UITradeSkill").GetComponent<UITradeSkill>().HIde();
        transform.FindChild("UITradeTarget").GetComponent<UITradeTarget>().Hide();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the trade's activity again (UITradeTarget.bRefreshData).
    /// </summary>
    public void RefreshData()
    {
        UITradeTarget.bRefreshData = true;
    }

    /// <summary>
    /// Shows the buildings' red dots again. The buildings are not in this build, so there is
    /// nothing to show.
    /// </summary>
    public void RefreshAllRed()
    {
    }
}
