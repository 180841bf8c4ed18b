using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The goods table: one GoodAttr element per kind of goods.
/// </summary>
[XmlRoot("Goods")]
public class GoodsConfig : ScriptableObject
{
    [XmlElement("GoodAttr")]
    public List<GoodsData> goods = new List<GoodsData>();
}
