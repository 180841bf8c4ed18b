using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A level of a medal (MedalInfo.levels): the experience it needs to reach the next level and the
/// values its properties add, in their ValueIndex order.
/// </summary>
public class MedalLevel
{
    [XmlAttribute("Lv")]
    public int Lv;
    [XmlAttribute("NeedExp")]
    public int NeedExp;
    [XmlElement("Value")]
    public List<int> values = new List<int>();
}
