using System.Xml.Serialization;

/// <summary>
/// A quest (questid in groupid) and the state (EQuestState as int) it must be in.
/// </summary>
[System.Serializable]
public class MonsterQuestVar
{
    [XmlAttribute("groupid")]
    public int groupid;
    [XmlAttribute("questid")]
    public int questid;
    [XmlAttribute("var")]
    public int var;
}
