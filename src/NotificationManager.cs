/*
 * Schedules local device notifications through a platform notification object, which here is
 * always the Android one. Init creates that object and clears every pending notification, so it
 * must run before Register, Unregister, ClearAll or Dispose. SetLocalNotificationByConfig walks
 * the loaded notification config and registers one reminder for each enabled entry and each of its
 * times. Times with no weekday repeat daily from their next occurrence; times with a weekday fire
 * once at their next weekly occurrence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NotificationManager : UnitySingleton<NotificationManager>, IManager
{
    INotification m_notification;

    // 活动配置表
    public NotificationConfig noConfig;

    public bool Init()
    {
        // 申请添加删除通知资源。
        m_notification = CreateObj();

        // Clearing at startup leaves only the reminders registered later in this run.
        ClearAll();
        return true;

    }

    /// <summary>
    /// 生成各个平台的类，
    /// </summary>
    /// <returns></returns>
    private INotification CreateObj()
    {
        INotification notification = null;
        // Android
        notification = new AndroidNotification();

        // 返回
        return notification;
    }

    /// <summary>
	/// 添加通知。
	/// </summary>
    /// <param name="id">通知Id</param>
    /// <param name="content">内容</param>
    /// <param name="triggerTime">触发时间</param>
    /// <param name="repeat">是否重复</param>
    public void Register(int id, string content, DateTime triggerTime, bool repeat)
    {
        // Empty content, or an empty product name used as the title, throws ArgumentException
        // before anything is scheduled.
        if (string.IsNullOrEmpty(content)) {
            throw new System.ArgumentException("content");
        }
        string title = Application.productName;
		if (string.IsNullOrEmpty(title)){
            throw new System.ArgumentException("title");
        }
		
        // The notification is named by its id.
        m_notification.Register(id, id.ToString(), title, content, triggerTime, repeat);


        // The log goes through Debug.LogError when LOG.LogError is set, although this is not an
        // error.
        if(LOG.LogError) Debug.LogError(string.Format(@"local push, id: {0}, title: {1},  content: {2},  Time: {3}  repeat: {4}", id, title, content, triggerTime, repeat));
    }

    /// <summary>
    /// 移除通知。
    /// </summary>
    /// <param name="id">通知Id</param>
    public void Unregister(int id)
    {
        m_notification.Unregister(id);
    }
	/// <summary>
	/// 移除所有通知
	/// </summary>
	public void ClearAll(){
	    m_notification.ClearAll();
	}
	
	public void Dispose(){
		m_notification.Dispose();
	}
	#region 监控活动
	/// <summary>
    /// 读取配置
    /// </summary>
    /// <param name="ta"></param>
    public void OnReadNotificationConfig(UnityEngine.Object ta)
    {
        noConfig = ta as NotificationConfig;
    }

    /// <summary>
    /// 获取通知配置列表
    /// </summary>
    /// <returns></returns>
    public List<NotificationInfo> GetNotificationList()
    {
        // Needs OnReadNotificationConfig to have stored a config first.
        return noConfig.niList;
    }

    /// <summary>
    /// The ID of an entry's reminder for its time-th time: each time is a reminder of its own, as
    /// one registered under a used ID replaces that one.
    /// </summary>
    public static int ReminderID(int entryID, int time)
    {
        // For example, entry 12 at its third time (index 2) gives 20012. IDs stay distinct as long
        // as entry IDs stay below 10000.
        return entryID + time * 10000;
    }

    /// <summary>
    /// 设置通知
    /// </summary>
    public void SetLocalNotificationByConfig()
    {
        if (noConfig == null || PlayerManager.Instance.MainPlayer == null)
        {
            return;
        }

        DateTime now = Helper.GetServerUTCTime();

        for (int i = 0; i < noConfig.niList.Count; i++)
        {
            // Entries the player has turned off in local settings are skipped.
            if (LocalSetting.GetActiveNotificationState(noConfig.niList[i].scriptStr) == false)
            {
                continue;
            }

            
            for (int j = 0; j < noConfig.niList[i].timeList.Count; j++)
            {
                var nt = noConfig.niList[i].timeList[j];

                // A negative weekday means daily: today's time, moved to tomorrow if it has
                // passed, registered to repeat.
                if (nt.WeekDay < 0)
                {
                    var actTime = new DateTime(now.Year, now.Month, now.Day, 
                        nt.Hour, nt.Minite, 0);
                    TimeSpan ts = actTime.Subtract(now);
                    int iNextTime = (int)ts.TotalSeconds;
                    if (iNextTime < 0)
                    {
                        actTime = actTime.AddDays(1.0);
                    }

                    Register(ReminderID(noConfig.niList[i].ID, j), DataManager.Instance.GetString(noConfig.niList[i].DescID), actTime, true);
                }
                else
                {
                    var actTime = new DateTime(now.Year, now.Month, now.Day,
                        nt.Hour, nt.Minite, 0);

                    if (nt.WeekDay != (int)now.DayOfWeek)
                    {
                        // Sunday is mapped from 0 to 7 so weeks run Monday to Sunday. The gap to
                        // the target day wraps across the week: from Friday (5) to Monday (1) is 1
                        // + 7 - 5 = 3 days.
                        int actDay = (nt.WeekDay == 0) ? 7 : nt.WeekDay;
                        int curDay = (now.DayOfWeek == System.DayOfWeek.Sunday) ? 
                            7 : (int)now.DayOfWeek;

                        int nextDay = (curDay < actDay) ? actDay - curDay :
                            actDay + 7 - curDay;

                        actTime = actTime.AddDays(nextDay);
                    }
                    else
                    {
                        int iNextTime = (int)actTime.Subtract(now).TotalSeconds;
                        // The target day is today but the time has passed, so the reminder goes to
                        // the same time next week.
                        if (iNextTime < 0)
                        {
                            actTime = actTime.AddDays(7.0);
                        }
                    }

                    Register(ReminderID(noConfig.niList[i].ID, j), DataManager.Instance.GetString(noConfig.niList[i].DescID), actTime, false);
                }
            }
        }
    }

	#endregion
}
