using System.Xml.Serialization;

/// <summary>
/// One reward of a boss (MyBossInfo.goodsitem): the goods (its table Index) and how many.
/// </summary>
public class BossGoods
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("num")]
    public int num;
}
