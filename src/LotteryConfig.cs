using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The root is lowercase root, unlike the other config files, and XML names are case-sensitive.
/// </summary>
[XmlRootAttribute("root")]
public class LotteryConfig : ScriptableObject
{
    [XmlElementAttribute("Lottery_C")]
    public List<Lottery> lottery = new List<Lottery>();

    /// <summary>
    /// Single element; if LoTotem is absent the default empty instance stays in place.
    /// </summary>
    [XmlElementAttribute("LoTotem")]
    public TotemLotteryInfo tli = new TotemLotteryInfo();

    [XmlElementAttribute("Lottery_S")]
    public List<LotteryString> TypeString = new List<LotteryString>();
    //设计原因专门做一个类，防止子类可以复用
    [XmlElementAttribute("Equip")]
    public EquipLotteryInfo eli = new EquipLotteryInfo();
}
[System.Serializable]
public class EquipLotteryInfo
{
    [XmlAttribute("EquipOneCost")]
    public int EquipOneCost;
    [XmlAttribute("EquipTenCost")]
    public int EquipTenCost;
    [XmlElementAttribute("ShowR")]
    public List<EquipLoR> elr = new List<EquipLoR>();
}
//表现情景识别重复，出现的时候不出现的装备
[System.Serializable]
public class EquipLoR
{
    /// <summary>
    /// The C# name differs from the XML attribute EqupIndex, whose spelling must match the file.
    /// </summary>
    [XmlAttributeAttribute("EqupIndex")]
    public int myGoodIndex;
}

[System.Serializable]
public class TotemLotteryInfo
{
    [XmlAttribute("TotemOneCost")]
    public int TotemOneCost;
    [XmlAttribute("TotemTenCost")]
    public int TotemTenCost;
    [XmlElementAttribute("TL")]
    public List<TotemLoInfo> toList = new List<TotemLoInfo>();
}
[System.Serializable]
public class TotemLoInfo
{
    [XmlAttribute("index")]
    public int index;
    /// <summary>
    /// Kept as a raw string; parsing it is left to callers.
    /// </summary>
    [XmlAttribute("RuneList")]
    public string RuneList;
    [XmlAttribute("UnLockLayer")]
    public int UnLockLayer;
}

[System.Serializable]
[XmlRootAttribute("Lottery_C")]
public class Lottery
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlElementAttribute("List")]
    public List<LotteryList> lotteryList = new List<LotteryList>();
}

[System.Serializable]
[XmlRootAttribute("List")]
public class LotteryList
{
    [XmlAttribute("Type")]
    public int Type;
    /// <summary>
    /// Unsigned, so a negative CD in the file fails deserialization.
    /// </summary>
    [XmlAttribute("CD")]
    public uint CD;
    [XmlAttribute("TextID")]
    public int TextID;
    [XmlAttribute("TextID_")]
    public int TextID_;
    [XmlAttribute("TextID1")]
    public int TextID1;
    [XmlAttribute("RewardID")]
    public int RewardID;
    [XmlAttribute("PurchaseType")]
    public int PurchaseType;
    [XmlAttribute("PurchasePrice")]
    public int PurchasePrice;
    [XmlAttribute("SeqNum")]
    public int SeqNum;
    [XmlAttribute("SeqOn")]
    public int SeqOn;
    [XmlAttribute("SeqStringID")]
    public int SeqStringID;
    [XmlAttribute("SeqStringID_")]
    public int SeqStringID_;
}

[System.Serializable]
[XmlRootAttribute("Lottery_S")]
public class LotteryString
{
    /// <summary>
    /// The XML attribute is Index but it binds to the field Type.
    /// </summary>
    [XmlAttribute("Index")]
    public int Type;
    [XmlAttribute("StringID")]
    public int StringID;
    [XmlAttribute("PointStringID")]
    public int PointStringID;
}
