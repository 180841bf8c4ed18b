using UnityEngine;

/// <summary>
/// The page (BuyInfo) of the activity window where more entries to an activity copy room are
/// bought with VIP. It shows the room it was given; the buying itself is not in this build.
/// </summary>
public class UICopyRoomVipBuy : MonoBehaviour
{
    /// <summary>
    /// The room the page shows; null before one is given.
    /// </summary>
    public AcCopyInfo copyInfo;

    /// <summary>
    /// The page starts closed, until a room is chosen.
    /// </summary>
    public void Init()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the page for that room; a room that is not known (null) shows nothing.
    /// </summary>
    public void ShowBuyInfo(AcCopyInfo info)
    {
        if (info == null)
            return;
        copyInfo = info;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
