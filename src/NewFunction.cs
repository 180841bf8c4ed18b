using System.Xml.Serialization;

/// <summary>
/// A feature the preview window (UINewFunction) announces: its name, texts and icon, the reward
/// item it gives (GoodIndex, 0 for none) and when it is reached: FinishType 1 at level openLvl,
/// 2 when quest QuestID of group GroupID is at state QuestState or before.
/// </summary>
[System.Serializable]
public class NewFunction
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("NameID")]
    public int NameID;
    [XmlAttribute("DesID")]
    public int DesID;
    [XmlAttribute("DesID1")]
    public int DesID1;
    [XmlAttribute("Icon")]
    public string Icon = string.Empty;
    [XmlAttribute("GoodIndex")]
    public int GoodIndex;
    [XmlAttribute("FinishType")]
    public int FinishType;
    [XmlAttribute("openLvl")]
    public int openLvl;
    [XmlAttribute("QuestID")]
    public int QuestID;
    [XmlAttribute("GroupID")]
    public int GroupID;
    [XmlAttribute("QuestState")]
    public int QuestState;
}
