using UnityEngine;

/// <summary>
/// The buildings tab of the own-guild screen (UIMyTrade). The guild's buildings (their data and
/// messages) are not in this build; the tab only shows and hides.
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
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the buildings' data again. The buildings are not in this build, so there is nothing
    /// to show.
    /// </summary>
    public void RefreshData()
    {
    }

    /// <summary>
    /// Shows the buildings' red dots again. The buildings are not in this build, so there is
    /// nothing to show.
    /// </summary>
    public void RefreshAllRed()
    {
    }
}
