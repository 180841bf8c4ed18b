using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One level of a skill enchant (a branch of an elder's skill book) in the elder table
/// (ElderInfo): the branch's id, name and top level, what the level needs (role level, a level of
/// another branch, experience points (LiLian) and goods), its success ratio in hundredths of a
/// percent, the goods recommended for it, and its effect text.
/// </summary>
public class ElderEnchant
{
    [XmlAttribute("ID")]
    public int EnchantID;
    [XmlAttribute("Lv")]
    public int Lv;
    /// <summary>
    /// String id of the branch's name.
    /// </summary>
    [XmlAttribute("NameID")]
    public int NameIndex;
    [XmlAttribute("MaxLv")]
    public int MaxLv;
    /// <summary>
    /// The role level the level needs; 0 for none.
    /// </summary>
    [XmlAttribute("NeedRoleLevel")]
    public int NeedRoleLevel;
    /// <summary>
    /// The branch (its id) that must first reach PreEnchantLv; 0 for none.
    /// </summary>
    [XmlAttribute("PreEnchantID")]
    public int PreEnchantID;
    [XmlAttribute("PreEnchantLv")]
    public int PreEnchantLv;
    [XmlAttribute("NeedLiLian")]
    public int NeedLiLian;
    [XmlAttribute("BaseRatio")]
    public int BaseRatio;
    /// <summary>
    /// Table Index of the goods recommended to raise the ratio; 0 for none.
    /// </summary>
    [XmlAttribute("CommandIndex")]
    public int CommandIndex;
    /// <summary>
    /// String id of the effect text, and its values, split by full-width commas.
    /// </summary>
    [XmlAttribute("DescID")]
    public int DescID;
    [XmlAttribute("DesStr")]
    public string DesStr = string.Empty;
    [XmlElement("UpGood")]
    public List<ElderUpGood> elderUpG = new List<ElderUpGood>();

    /// <summary>
    /// The level's effect text: the DescID string with the DesStr values.
    /// </summary>
    public string GetEnchantLvDesc()
    {
        return string.Format(UnitySingleton<DataManager>.Instance.GetString(DescID), DesStr.Split('，'));
    }
}
