using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The skill table, from the table bundle's "skill" (DataManager.GetSkillByID).
/// </summary>
[XmlRoot("Root")]
public class SkillConfig : UnityEngine.ScriptableObject
{
    [XmlElement("Skill")]
    public List<SkillOne> skills = new List<SkillOne>();
}
