using System.Xml.Serialization;

/// <summary>
/// A reward of a secret realm (MiJingInfo.mainG): the goods (its table Index) and how many.
/// </summary>
[System.Serializable]
public class MiJingGoods
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("num")]
    public int num;
}
