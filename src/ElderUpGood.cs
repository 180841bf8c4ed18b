using System.Xml.Serialization;

/// <summary>
/// Goods a level of an elder's skill enchant takes (ElderEnchant.elderUpG): its table Index, the
/// number the level-up uses, and the success ratio it adds (hundredths of a percent). With one
/// goods it is required; with several the player may choose one of them to raise the ratio.
/// </summary>
public class ElderUpGood
{
    [XmlAttribute("GoodIndex")]
    public int GoodIndex;
    [XmlAttribute("Count")]
    public int UpStuffCount;
    [XmlAttribute("AddRatio")]
    public int UpaDDStuffRatio;
}
