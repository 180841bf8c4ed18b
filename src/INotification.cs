using System;

/// <summary>
/// The platform's local notifications.
/// </summary>
public interface INotification
{
    void Register(int id, string name, string title, string content, DateTime triggerTime, bool repeat);
    void Unregister(int id);
    void ClearAll();
    void Dispose();
}
