using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A skill's levels (SkillOne.skilllvSet), from level 1.
/// </summary>
public class SkillLvSet
{
    [XmlElement("Lv")]
    public List<SkillLv> skill_lv = new List<SkillLv>();
}
