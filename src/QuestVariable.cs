using System.Xml.Serialization;

/// <summary>
/// One goal of a quest: its text and how far the player is (current of final value).
/// </summary>
public class QuestVariable
{
    /// <summary>
    /// String id of the goal's text.
    /// </summary>
    [XmlAttribute("DescID")]
    public int m_nVarDesc;
    [XmlIgnore]
    public int m_nCurrentValue;
    [XmlAttribute("Final")]
    public int m_nFinalValue;
}
