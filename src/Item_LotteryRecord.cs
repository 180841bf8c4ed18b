using UnityEngine;
using System;

/// <summary>
/// One history row. A horizontal swipe of more than 10 units, measured from drag start to release,
/// turns the record page.
/// </summary>
public class Item_LotteryRecord : MonoBehaviour
{
    private float DragX = 0;
    private bool IsDrag = false;
    private bool canMove = true;

    public void ShowData(LotteryRecord record)
    {
        string _strMessage = string.Empty;

        // lottime goes through Helper.GetUTCTime and is shown in green as yyyy-MM-dd HH:mm:ss.
        DateTime finishTime = Helper.GetUTCTime(record.lottime);
        string time = finishTime.ToString("yyyy-MM-dd HH:mm:ss");

        _strMessage += string.Format(UnitySingleton<DataManager>.Instance.GetString(150435), UnitySingleton<DataManager>.Instance.GetLotteryString((LOTTYPESTR)record.lottype));
        _strMessage += UnitySingleton<DataManager>.Instance.GetString(150436);
        // Item name and count share the quality colour, for example name*3.
        _strMessage += MyColor.GetColor(UnitySingleton<DataManager>.Instance.GetString(record.nameindex) + "*" + record.count, (EMyColor)record.qualityid);
        _strMessage += UnitySingleton<DataManager>.Instance.GetLotteryPointString((LOTTYPESTR)record.lottype);

        transform.FindChild("LabelTime").GetComponent<UILabel>().text = MyColor.GetColor(time,EMyColor.Green);
        transform.FindChild("LabelTip").GetComponent<UILabel>().text = _strMessage;
        transform.FindChild("bg").gameObject.SetActive(true);
    }

    public void ShowEmpty()
    {
        transform.FindChild("LabelTime").GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("LabelTip").GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("bg").gameObject.SetActive(false);
    }

    public void OnDragStart()
    {
        IsDrag = true;
        canMove = true;
    }
    public void OnDrag(Vector2 detail)
    {
        if (canMove)
            DragX += detail.x;
    }
    /// <summary>
    /// The page changes only on the release that ends a drag. DragX is reset afterwards, so each
    /// swipe counts once.
    /// </summary>
    private void OnPress(bool isPressed)
    {
        if (!isPressed && IsDrag)
        {
            IsDrag = false;
            // A swipe to the right goes back a page (page up) and a swipe to the left goes
            // forward, as pages turn; 10 units or less does nothing.
            if (DragX > 10)
            {
                UILotteryRecord.changePage(true);
            }
            if (DragX < -10)
            {
                UILotteryRecord.changePage(false);
            }
            DragX = 0;

        }
    }
}
