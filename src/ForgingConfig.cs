using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Root of the forging XML file. Each list collects every repeated child element of that name
/// directly under the root, so element order in the file is list order.
/// </summary>
[XmlRootAttribute("Root")]
public class ForgingConfig:ScriptableObject
{
    [XmlElementAttribute("Ratio")]
    public List<ForgingRatio> ratioList = new List<ForgingRatio>();
    [XmlElementAttribute("Output")]
    public List<ForgingOut> outList = new List<ForgingOut>();
    [XmlElementAttribute("GoodsManufacture")]
    public List<ForgingInfo> infoList = new List<ForgingInfo>();
    [XmlElementAttribute("Element")]
    public List<ForgingElement> elementList = new List<ForgingElement>();
    [XmlElementAttribute("Activation")]
    public List<ForgingActivation> activationList = new List<ForgingActivation>();
    //打造属性表
    [XmlElementAttribute("ManuAttr")]
    public List<ForgingManuAttr> manuattr = new List<ForgingManuAttr>();

    [XmlElementAttribute("EquipLv")]
    public List<ForgingLv> forgingLvInfo = new List<ForgingLv>();

    /// <summary>
    /// Picks the first quality block whose Quality matches, then the slot inside it. Returns null
    /// when either the quality or the slot is absent, so callers must check before use.
    /// </summary>
    public ForgingManuPosInfo GetForgingMakeProInfo(int mQuality, int pos)
    {
        for (int i = 0; i < manuattr.Count; i++)
        {
            if (manuattr[i].Quality == mQuality)
                return manuattr[i].GetForgingProInfo(pos);
        }
        return null;
    }

    /// <summary>
    /// Ranges are inclusive at both ends and the first matching entry wins, so overlapping ranges
    /// resolve by file order. For example with MinLv 1, MaxLv 10 and LvRate 1.5, level 10 gives 1.5
    /// and level 11 falls through.
    /// </summary>
    public float GetForgingLvRate(int lv)
    {
        for (int i = 0; i < forgingLvInfo.Count; i++)
        {
            if(forgingLvInfo[i].MinLv <= lv && forgingLvInfo[i].MaxLv >= lv)
            {
                return forgingLvInfo[i].LvRate;
            }
        }
        // A level outside every range yields zero rather than an error, which zeroes any value
        // multiplied by it.
        return 0.0f;
    }
}
[System.Serializable]
public class ForgingLv
{
    [XmlAttribute("MinLv")]
    public int MinLv;
    [XmlAttribute("MaxLv")]
    public int MaxLv;
    [XmlAttribute("LvRate")]
    public float LvRate;
}

[System.Serializable]
public class ForgingManuAttr
{
    [XmlAttribute("Quality")]
    public int Quality;

    [XmlElementAttribute("Pos")]
    public List<ForgingManuPosInfo> posInfo = new List<ForgingManuPosInfo>();

    /// <summary>
    /// Linear search by slot that returns the first match. A duplicate pos in the file is never
    /// reached.
    /// </summary>
    public ForgingManuPosInfo GetForgingProInfo(int pos)
    {
        for (int i = 0; i < posInfo.Count; i++)
        {
            if (posInfo[i].pos == pos)
                return posInfo[i];
        }
        return null;
    }
}

[System.Serializable]
public class ForgingManuPosInfo
{
    [XmlAttribute("pos")]
    public int pos;
    /// <summary>
    /// Both lists read repeated elements straight under Pos, with no wrapper element.
    /// </summary>
    [XmlElementAttribute("ComList")]
    public List<PropertyBase> commonPro = new List<PropertyBase>();
    [XmlElementAttribute("AddList")]
    public List<PropertyBase> otherPro = new List<PropertyBase>();
}
//装备打造的入口
[System.Serializable]
[XmlRootAttribute("Element")]
public class ForgingElement
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("StringID")]
    public int StringID;
}
//装备打造部位对应表
[System.Serializable]
[XmlRootAttribute("Activation")]
public class ForgingActivation
{
    [XmlAttribute("Pos")]
    public int Pos;
    [XmlAttribute("ActPos")]
    public int ActPos;
    [XmlAttribute("PosStringID")]
    public int PosStringID;
}
[System.Serializable]
[XmlRootAttribute("Ratio")]
public class ForgingRatio
{
    [XmlAttribute("pos")]
    public int pos;
    [XmlAttribute("GoldRatio")]
    public float GoldRatio;
    [XmlAttribute("CountRatio")]
    public float CountRatio;
}
[System.Serializable]
[XmlRootAttribute("Output")]
public class ForgingOut
{
    [XmlAttribute("Occ")]
    public int Occ;
    /// <summary>
    /// Output is nested by Occ, then equip level, then quality, then slot, ending in a dstindex.
    /// </summary>
    [XmlElementAttribute("EquipLevel")]
    public List<ForgingOut_EquipLv> equipLevelList = new List<ForgingOut_EquipLv>();
}
[System.Serializable]
[XmlRootAttribute("EquipLevel")]
public class ForgingOut_EquipLv
{
    [XmlAttribute("equiplevel")]
    public int equiplevel;
    [XmlElementAttribute("Quality")]
    public List<ForgingOut_Quality> qualityList = new List<ForgingOut_Quality>();
}
[System.Serializable]
[XmlRootAttribute("Quality")]
public class ForgingOut_Quality
{
    [XmlAttribute("quality")]
    public int quality;
    /// <summary>
    /// Holds ForgingOut_Goods despite sharing its name with the list in ForgingOut_EquipLv.
    /// </summary>
    [XmlElementAttribute("List")]
    public List<ForgingOut_Goods> qualityList = new List<ForgingOut_Goods>();
}
[System.Serializable]
[XmlRootAttribute("List")]
public class ForgingOut_Goods
{
    [XmlAttribute("pos")]
    public int pos;
    [XmlAttribute("dstindex")]
    public int dstindex;
}
[System.Serializable]
[XmlRootAttribute("GoodsManufacture")]
public class ForgingInfo
{
    [XmlAttribute("SrcIndex")]
    public int SrcIndex;
    [XmlAttribute("SrcName")]
    public string SrcName;
    [XmlAttribute("StuffLimit")]
    public int StuffLimit;
    [XmlAttribute("MaxStuffLv")]
    public int MaxStuffLv;
    [XmlAttribute("EquipLevel")]
    public int EquipLevel;
    /// <summary>
    /// Stuff elements sit directly inside GoodsManufacture.
    /// </summary>
    [XmlElementAttribute("Stuff")]
    public List<ForgingStuff> StuffList = new List<ForgingStuff>();
}
[System.Serializable]
[XmlRootAttribute("Stuff")]
public class ForgingStuff
{
    [XmlAttribute("index")]
    public int index;
    [XmlAttribute("name")]
    public string name;
    [XmlAttribute("index1")]
    public int index1;
    [XmlAttribute("name1")]
    public string name1;
    [XmlAttribute("basegold")]
    public int basegold;
    [XmlAttribute("basecount")]
    public int basecount;
    [XmlAttribute("basecount1")]
    public int basecount1;
    [XmlAttribute("property1")]
    public int property1;
    [XmlAttribute("quality1")]
    public int quality1;
    [XmlAttribute("property2")]
    public int property2;
    [XmlAttribute("quality2")]
    public int quality2;
}
