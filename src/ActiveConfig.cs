using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The activity table: each activity with its time slots, and the lists of activity ids each
/// activity-window tab shows.
/// </summary>
[XmlRoot("Root")]
public class ActiveConfig : UnityEngine.ScriptableObject
{
    [XmlElement("Active")]
    public List<ActiveInfo> activeiList = new List<ActiveInfo>();
    [XmlElement("ActiveItem")]
    public List<ActiveItemInfo> aItems = new List<ActiveItemInfo>();
}
