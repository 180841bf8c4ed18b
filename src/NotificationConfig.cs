using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The local notification table: the reminders set for the activities.
/// </summary>
[XmlRoot("Root")]
public class NotificationConfig : UnityEngine.ScriptableObject
{
    [XmlElement("Notification")]
    public List<NotificationInfo> niList = new List<NotificationInfo>();
}
