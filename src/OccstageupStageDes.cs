using System.Xml.Serialization;

/// <summary>
/// What an awakening stage gives one occupation, as text: the string id of its description.
/// </summary>
public class OccstageupStageDes
{
    [XmlAttribute("Occupation")]
    public int Occupation;
    [XmlAttribute("DesID")]
    public int DesID;
}
