using System.Xml.Serialization;

/// <summary>
/// Where a monster is found on a map, as the mini map marks it: the monster and its mark icon.
/// </summary>
[System.Serializable]
public class MonsterDistribute
{
    [XmlAttribute("orgname")]
    public string orgname = string.Empty;
    [XmlAttribute("IconName")]
    public string IconName = string.Empty;
}
