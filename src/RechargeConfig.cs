using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The recharge table (the config tables' "recharge"): the products that can be bought.
/// </summary>
[XmlRoot("Recharge")]
public class RechargeConfig : UnityEngine.ScriptableObject
{
    [XmlElement("RechargeInfo")]
    public List<RechargeInfo> qualityList = new List<RechargeInfo>();
}
