using System;
using System.Collections.Generic;

/// <summary>
/// Local notifications on Android. There is no Android device here: the scheduled notifications
/// are kept by id and shown nowhere.
/// </summary>
public class AndroidNotification : INotification
{
    readonly Dictionary<int, DateTime> scheduled = new Dictionary<int, DateTime>();

    public void Register(int id, string name, string title, string content, DateTime triggerTime, bool repeat)
    {
        scheduled[id] = triggerTime;
    }

    public void Unregister(int id)
    {
        scheduled.Remove(id);
    }

    public void ClearAll()
    {
        scheduled.Clear();
    }

    public void Dispose()
    {
        scheduled.Clear();
    }
}
