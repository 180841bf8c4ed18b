using System.Xml.Serialization;

/// <summary>
/// One tier of a wing's refine (the wing refine table's Cast rows): from the folded value
/// ProValue on (UIWingRefine folds the wing's HP and raise rate into one value), the range a
/// refine gives HP and raise rate in, and the material (goods Index) and number it takes.
/// </summary>
public class WingRefineCast
{
    [XmlAttribute("ProValue")]
    public int ProValue;
    [XmlAttribute("MinHp")]
    public int MinHp;
    [XmlAttribute("MaxHp")]
    public int MaxHp;
    [XmlAttribute("MinRaiseRate")]
    public int MinRaiseRate;
    [XmlAttribute("MaxRaiseRate")]
    public int MaxRaiseRate;
    [XmlAttribute("StuffID")]
    public int StuffID;
    [XmlAttribute("StuffCount")]
    public int StuffCount;
}
