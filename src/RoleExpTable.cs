using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The role experience table: StreamingAssets/RoleExp.xml, the experience each level takes to
/// reach (DataManager.RoleExp).
/// </summary>
[XmlRoot("RoleExp")]
public class RoleExpTable
{
    [XmlElement("Lv")]
    public List<RoleExpInfo> Items = new List<RoleExpInfo>();
}

public class RoleExpInfo
{
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("Exp")]
    public int Exp;
}
