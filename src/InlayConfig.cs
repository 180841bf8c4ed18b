using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// Root of the inlay XML file; the three lists are independent tables with no lookups here.
/// </summary>
[System.Serializable]
[XmlRootAttribute("Root")]
public class InlayConfig : ScriptableObject
{
    [XmlElementAttribute("InlayInfo")]
    public List<InlayEInfo> inlayEquip = new List<InlayEInfo>();
    [XmlElementAttribute("InlayHole")]
    public List<InlayHoleInfo> inlayHole = new List<InlayHoleInfo>();
    //升级宝石
    [XmlElementAttribute("InlayUp")]
    public List<InlayUpInfo> inlayupList = new List<InlayUpInfo>();
}
[System.Serializable]
public class InlayUpInfo
{
    /// <summary>
    /// The field keeps the attribute's spelling; renaming the attribute string would stop it
    /// loading.
    /// </summary>
    [XmlAttribute("Sourse")]
    public int Sourse;
    [XmlAttribute("Target")]
    public int Target;
    [XmlAttribute("Gem")]
    public int Gem;
    [XmlAttribute("UpDesc")]
    public int UpDesc;
}

/// <summary>
/// One row per equipment slot and stone type pairing.
/// </summary>
[System.Serializable]
public class InlayEInfo//宝石对应装备栏位
{
    [XmlAttribute("EquipPos")]
    public int EquipPos;
    [XmlAttribute("StoneType")]
    public int StoneType;
    [XmlAttribute("OpenStage")]
    public int OpenStage;
    [XmlAttribute("NoStoneTip")]
    public int NoStoneTip;
    [XmlAttribute("smallIcon")]
    public string smallIcon;
}

/// <summary>
/// Hole unlock data per slot; how openType selects the meaning of Value is decided by callers.
/// </summary>
[System.Serializable]
public class InlayHoleInfo//每个栏位的打孔信息
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlAttribute("openType")]
    public int openType;
    [XmlAttribute("Value")]
    public int Value;
    [XmlAttribute("LockTip")]
    public int LockTip;//未开启显示
    [XmlAttribute("ServerVID")]
    public int ServerVID;//在vip几开启提示

}
