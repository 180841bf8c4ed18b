using System.Xml.Serialization;

/// <summary>
/// How many of each material a suit rebuild or conversion takes, for a cost row (BaseIndex) and
/// an equipment stage (StepLv).
/// </summary>
public class SuitStepCost
{
    [XmlAttribute("BaseIndex")]
    public int BaseIndex;
    [XmlAttribute("StepLv")]
    public int StepLv;
    [XmlAttribute("StuffCount1")]
    public int StuffCount1;
    [XmlAttribute("StuffCount2")]
    public int StuffCount2;
    [XmlAttribute("StuffCount3")]
    public int StuffCount3;
}
