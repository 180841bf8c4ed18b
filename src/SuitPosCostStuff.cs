using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The suit costs of an equipment slot: its cost row (BaseIndex, whose numbers by stage are in
/// SuitStepCost) and its materials by occupation.
/// </summary>
public class SuitPosCostStuff
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlAttribute("BaseIndex")]
    public int BaseIndex;
    [XmlElement("Occ")]
    public List<SuitOccCost> occs = new List<SuitOccCost>();

    /// <summary>
    /// The materials of that occupation; null when the slot has none for it.
    /// </summary>
    public SuitOccCost GetOccSuitStuff(int occ)
    {
        return occs.Find(o => o.Occ == occ);
    }
}
