using System.Xml.Serialization;

/// <summary>
/// A skill of a genie evolution form: it is the genie's once the form reaches UnLockLv.
/// </summary>
public class GenieSkill
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("Icon")]
    public string Icon = string.Empty;
    /// <summary>
    /// The level of its form that unlocks it.
    /// </summary>
    [XmlAttribute("UnLockLv")]
    public uint UnLockLv;
}
