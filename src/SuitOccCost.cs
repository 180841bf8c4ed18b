using System.Xml.Serialization;

/// <summary>
/// The materials (goods table Index) a suit rebuild or conversion takes for one occupation.
/// </summary>
public class SuitOccCost
{
    [XmlAttribute("Occ")]
    public int Occ;
    [XmlAttribute("StuffID1")]
    public int StuffID1;
    [XmlAttribute("StuffID2")]
    public int StuffID2;
    [XmlAttribute("StuffID3")]
    public int StuffID3;
}
