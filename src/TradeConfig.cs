/// <summary>
/// The trade (family) table: the family quests a day (QuestCount) and the name of the player's
/// script value that counts them (QuestScript).
/// </summary>
public class TradeConfig
{
    public int QuestCount;
    public string QuestScript = string.Empty;

    /// <summary>
    /// The trade skills (UITradeSkill).
    /// </summary>
    [System.Xml.Serialization.XmlElement("SkillList")]
    public TradeSkillList tradeSkillList = new TradeSkillList();

    /// <summary>
    /// The trade's daily activity goals, and its reward stages with the most points a day gives
    /// (UITradeTarget).
    /// </summary>
    [System.Xml.Serialization.XmlElement("Goal")]
    public System.Collections.Generic.List<VitalityInfo> vitalitys = new System.Collections.Generic.List<VitalityInfo>();
    [System.Xml.Serialization.XmlElement("Stages")]
    public VitalityStage vstage = new VitalityStage();

    /// <summary>
    /// The jobs (posts) in a trade and their names.
    /// </summary>
    [System.Xml.Serialization.XmlElement("Job")]
    public System.Collections.Generic.List<TradeJobInfo> jobs = new System.Collections.Generic.List<TradeJobInfo>();

    /// <summary>
    /// The trade war's offices (UIMyTradeWar's officer rows) and its strongholds.
    /// </summary>
    [System.Xml.Serialization.XmlElement("WarJob")]
    public System.Collections.Generic.List<TradeJobInfo> warJobs = new System.Collections.Generic.List<TradeJobInfo>();
    [System.Xml.Serialization.XmlElement("Blwark")]
    public System.Collections.Generic.List<TradeWarBlwarkC> blwarks = new System.Collections.Generic.List<TradeWarBlwarkC>();
}
