using System.Xml.Serialization;

/// <summary>
/// One daily vitality goal: the script value that counts it, the string id of its name, and
/// whether it can be done only once a day (IsOneGet 1).
/// </summary>
[System.Serializable]
public class VitalityInfo
{
    [XmlAttribute("ScriptEnum")]
    public int ScriptEnum;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("IsOneGet")]
    public int IsOneGet;
}
