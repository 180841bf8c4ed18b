using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Auction filters: buy categories, quality, level and occupation lists, plus sell limits.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Root")]
public class AuctionConfig : ScriptableObject
{
    [XmlElement("BuyConfig")]
    public AuctionBuyInfo BuyInfo = new AuctionBuyInfo();
    [XmlElement("SellConfig")]
    public AuctionSellInfo SellInfo = new AuctionSellInfo();
}

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("SellConfig")]
public class AuctionSellInfo
{
    /// <summary>
    /// The C# name differs from the XML name MaxSellGroup; rename only the field, never the
    /// attribute string.
    /// </summary>
    [XmlAttribute("MaxSellGroup")]
    public int MaxSell;
    [XmlAttribute("SellGroupScript")]
    public string MaxSellScript;
    [XmlAttribute("MaxPrice")]
    public int MaxPrice;
}

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("BuyConfig")]
public class AuctionBuyInfo
{
    [XmlElement("BuyType")]
    public List<AuctionBuyType> buyType = new List<AuctionBuyType>();
    [XmlElement("BuyQuality")]
    public AuctionQualityInfo qualityInfo = new AuctionQualityInfo();
    [XmlElement("BuyLevel")]
    public AuctionLevelInfo levelInfo = new AuctionLevelInfo();
    [XmlElement("BuyOcc")]
    public AuctionOccInfo OccInfo = new AuctionOccInfo();
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("BuyType")]
public class AuctionBuyType
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlElement("List")]
    public List<AuctionBuyTypeList> list = new List<AuctionBuyTypeList>();
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("List")]
public class AuctionBuyTypeList
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("ValueType")]
    public int ValueType;
}

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("BuyQuality")]
public class AuctionQualityInfo
{
    [XmlElement("List")]
    public List<AuctionQualityList> list = new List<AuctionQualityList>();
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("List")]
public class AuctionQualityList
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("value")]
    public int value;
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("BuyLevel")]
public class AuctionLevelInfo
{
    [XmlElement("List")]
    public List<AuctionLevelList> list = new List<AuctionLevelList>();
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("List")]
public class AuctionLevelList
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("value")]
    public int value;
    /// <summary>
    /// Level filter entries carry an inclusive-looking min and max range as well as the value.
    /// </summary>
    [XmlAttribute("min")]
    public int min;
    [XmlAttribute("max")]
    public int max;
}
[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("BuyOcc")]
public class AuctionOccInfo
{
    [XmlElement("List")]
    public List<AuctionOccList> list = new List<AuctionOccList>();
}

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("List")]
public class AuctionOccList
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("value")]
    public int value;
}
