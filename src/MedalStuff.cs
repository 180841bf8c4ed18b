using System.Xml.Serialization;

/// <summary>
/// Goods a medal takes experience from (MedalInfo.madalStuffList).
/// </summary>
public class MedalStuff
{
    /// <summary>
    /// The goods' table Index.
    /// </summary>
    [XmlAttribute("StuffID")]
    public int StuffID;
}
