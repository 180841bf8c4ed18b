using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The monster table: one Monster element per monster (DataManager.monsters, by original name).
/// </summary>
[XmlRoot("MonsterConfig")]
public class MonsterConfig : ScriptableObject
{
    [XmlElement("Monster")]
    public List<MonsterBase> monsters = new List<MonsterBase>();
}
