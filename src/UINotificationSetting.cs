using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settings window's notification page (UISysSetting page 3): a row per notification of the
/// table (NotificationManager.GetNotificationList) with its text and its toggle, on unless the
/// player turned it off. A row's tap turns it off (unregistered) or on again (set again). The
/// page's tab is Btn_Social: the social settings (UISocialSetting, on the same page) show and
/// hide with it.
/// </summary>
public class UINotificationSetting : MonoBehaviour
{
    readonly List<GameObject> itemList = new List<GameObject>();

    public void Show()
    {
        gameObject.SetActive(true);
        GetComponent<UISocialSetting>().Show();
        List<NotificationInfo> list = UnitySingleton<NotificationManager>.Instance.GetNotificationList();
        Transform grid = transform.FindChild("Grid");
        GameObject itemBase = transform.FindChild("Item_Notification").gameObject;
        for (int i = itemList.Count; i < list.Count; i++)
        {
            GameObject item = Instantiate(itemBase) as GameObject;
            item.transform.parent = grid;
            item.name = "Item_Notification_" + (i + 1);
            itemList.Add(item);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetActive(i < list.Count);
            if (i >= list.Count)
                continue;
            itemList[i].transform.FindChild("Lab_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(list[i].DescID);
            itemList[i].transform.FindChild("Toggle").GetComponent<UIToggle>().value = LocalSetting.GetActiveNotificationState(list[i].scriptStr);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    public void Hide()
    {
        GetComponent<UISocialSetting>().Hide();
    }

    /// <summary>
    /// A row's tap: turns its notification off, removing it, or on, setting the reminders again.
    /// </summary>
    public void ChangeState(string itemName)
    {
        int index = int.Parse(itemName.Replace("Item_Notification_", string.Empty)) - 1;
        NotificationInfo info = UnitySingleton<NotificationManager>.Instance.GetNotificationList()[index];
        bool active = !LocalSetting.GetActiveNotificationState(info.scriptStr);
        LocalSetting.SetActiveNotificationState(info.scriptStr, active);
        itemList[index].transform.FindChild("Toggle").GetComponent<UIToggle>().value = active;
        if (active)
            UnitySingleton<NotificationManager>.Instance.SetLocalNotificationByConfig();
        else
            for (int j = 0; j < info.timeList.Count; j++)
                UnitySingleton<NotificationManager>.Instance.Unregister(NotificationManager.ReminderID(info.ID, j));
    }
}
