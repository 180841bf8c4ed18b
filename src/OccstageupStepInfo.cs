using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A step of an awakening stage: its number in the stage (from 1), the string id of its name and
/// the properties the player has once it is done.
/// </summary>
public class OccstageupStepInfo
{
    [XmlAttribute("StepID")]
    public int StepID;
    [XmlAttribute("nameDes")]
    public int nameDes;
    [XmlElement("Prop")]
    public List<OccstageupStepProp> StepPropList = new List<OccstageupStepProp>();
}
