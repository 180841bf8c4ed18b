using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The suit table: StreamingAssets/SuitConfig.xml, the suits, the suit costs of each equipment
/// slot and the material numbers by stage.
/// </summary>
[XmlRoot("Suit")]
public class SuitConfig
{
    [XmlElement("SuitInfo")]
    public List<SuitInfo> suits = new List<SuitInfo>();
    [XmlElement("PosCost")]
    public List<SuitPosCostStuff> posCosts = new List<SuitPosCostStuff>();
    [XmlElement("StepCost")]
    public List<SuitStepCost> stepCosts = new List<SuitStepCost>();
}
