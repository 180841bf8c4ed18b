using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One title of the title table: its id, name (a string id) and quality, its sprite (empty for a
/// title shown as its coloured name), where it is had, how long it lasts once had (Time, seconds,
/// 0 for ever) and the properties it gives. IsActivation, IsCheck and UseTime are the main
/// player's state of it, set by DataManager.UpdateTitleInfo.
/// </summary>
public class RoleTitleInfo
{
    [XmlAttribute("TitleID")]
    public int TitleID;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("Quality")]
    public int Quality;
    [XmlAttribute("SpiritName")]
    public string SpiritName = string.Empty;
    [XmlAttribute("GainIndex")]
    public int GainIndex;
    [XmlAttribute("Time")]
    public int Time;
    [XmlElement("Pro")]
    public List<TitleProp> titlePro = new List<TitleProp>();

    /// <summary>
    /// 1 when the player has the title, and when it wears it.
    /// </summary>
    [XmlIgnore]
    public int IsActivation;
    [XmlIgnore]
    public int IsCheck;
    /// <summary>
    /// For a title the player has, when it ends (server seconds, 0 for never); for one it has
    /// not, how long it lasts (Time).
    /// </summary>
    [XmlIgnore]
    public int UseTime;

    /// <summary>
    /// The title's properties of that group (ClassType), in table order, in a new list.
    /// </summary>
    public List<TitleProp> GetTitlePro(int classType)
    {
        return titlePro.FindAll(p => p.ClassType == classType);
    }
}
