using System.Xml.Serialization;

/// <summary>
/// A property an awakening step gives: the property (its addition table index) and its value.
/// </summary>
public class OccstageupStepProp
{
    [XmlAttribute("proIndex")]
    public int proIndex;
    [XmlAttribute("Value")]
    public int Value;
}
