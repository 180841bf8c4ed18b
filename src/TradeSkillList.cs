using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The trade skills in list order, and the bonus of each skill level.
/// </summary>
public class TradeSkillList
{
    [XmlElement("Skill")]
    public List<TradeSkillInfo> SkillList = new List<TradeSkillInfo>();
    [XmlElement("Pro")]
    public List<TradeSkillPro> ProList = new List<TradeSkillPro>();
}
