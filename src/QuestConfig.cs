using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The quest table, from the table bundle's "quest": the quests, and the elder scrolls' quest
/// groups (QuestManager).
/// </summary>
[XmlRoot("Root")]
public class QuestConfig : UnityEngine.ScriptableObject
{
    [XmlElement("Quest")]
    public List<Quest> quests = new List<Quest>();
    [XmlElement("Scroll")]
    public List<QusetScrolllist> scrolls = new List<QusetScrolllist>();
}
