using System.Xml.Serialization;

/// <summary>
/// The model an awakening stage shows for one occupation: the model's id, and its height and
/// scale on the screen.
/// </summary>
public class OccstageupStageModel
{
    [XmlAttribute("Occupation")]
    public int Occupation;
    [XmlAttribute("mID")]
    public int mID;
    [XmlAttribute("PosY")]
    public float PosY;
    [XmlAttribute("fScale")]
    public float fScale;
}
