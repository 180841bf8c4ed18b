using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The no-goods price table (DataManager.GetNoGoodPrice).
/// </summary>
[XmlRoot("NoGoodPrice")]
public class NoGoodPriceConfig : ScriptableObject
{
    [XmlElement("Goods")]
    public List<NoGoodPrice> prices = new List<NoGoodPrice>();
}
