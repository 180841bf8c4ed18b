using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A wing's refine (the wing refine table's Wing rows, by the wing's goods Index): its model as
/// the refine tab shows it, the HP and raise rate (hundredths of a percent) a new wing has and the
/// most refining gives, and the refine tiers.
/// </summary>
public class WingRefineInfo
{
    [XmlAttribute("GoodsIndex")]
    public int GoodsIndex;
    [XmlAttribute("ModelID")]
    public int ModelID;
    [XmlAttribute("PosY")]
    public float PosY;
    [XmlAttribute("ModelScale")]
    public float ModelScale = 1f;
    [XmlAttribute("InitHp")]
    public int InitHp;
    [XmlAttribute("InitRaiseRate")]
    public int InitRaiseRate;
    [XmlAttribute("MaxHP")]
    public int MaxHP;
    [XmlAttribute("MaxRaiseRate")]
    public int MaxRaiseRate;
    [XmlElement("Cast")]
    public List<WingRefineCast> casts = new List<WingRefineCast>();

    /// <summary>
    /// The tier the folded value falls in: the one with the highest ProValue not above it; null
    /// below the first tier.
    /// </summary>
    public WingRefineCast GetWingCast(int proValue)
    {
        WingRefineCast found = null;
        for (int i = 0; i < casts.Count; i++)
        {
            if (casts[i].ProValue <= proValue && (found == null || casts[i].ProValue > found.ProValue))
                found = casts[i];
        }
        return found;
    }
}
