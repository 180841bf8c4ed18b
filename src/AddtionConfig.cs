using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Attribute table. AddList holds per-stat scaling; BaseInfo holds how stats are displayed.
/// </summary>
[System.Serializable]
[XmlRoot("Addtion")]
public class AddtionConfig : ScriptableObject
{
    [XmlArray("AddList")]
    [XmlArrayItem(ElementName = "AddtionInfo", IsNullable = true, Type = typeof(AddtionCInfo))]
    public List<AddtionCInfo> infos = new List<AddtionCInfo>();
    [XmlArray("BaseInfo")]
    [XmlArrayItem(ElementName = "GameAddtionInfo", IsNullable = true, Type = typeof(GameBasePropertyInfo))]
    public List<GameBasePropertyInfo> baseInfo = new List<GameBasePropertyInfo>();
}

[System.Serializable]
public class AddtionCInfo
{
    [XmlAttribute("Index")]
    public int index;
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    [XmlAttribute("ProIndex")]
    public int ProIndex;
    [XmlAttribute("isFloatData")]
    public byte isFloatData;		//是否策划表中配的数字就是小数；还是真正的小数		
    [XmlAttribute("ShowPercent")]
    public byte ShowPercent;        //是否显示百分号
    [XmlAttribute("GetValueScale")]
    public float _GetValueScale;//获取value时候的scale
    [XmlAttribute("MathFA")]
    public float MathFA;			//修正值常量
    [XmlAttribute("MathScore")]
    public float MathScore;			//计算等级修正的算法
    [XmlAttribute("MathFB")]
    public float MathFB;			//修正值常量
    [XmlAttribute("MathType")]
    public int MathType;			//算法类型
    /// <summary>
    /// A zero or negative configured scale falls back to 1, so a missing attribute never turns
    /// values into zero. Example: 0 gives 1; 2.5 gives 2.5.
    /// </summary>
    public float GetValueScale
    {
        get
        {
            if (_GetValueScale <= 0) { return 1; }
            return _GetValueScale;
        }
    }
}

[System.Serializable]
public class GameBasePropertyInfo
{
    [XmlAttribute("AddId")]
    public int AddId;		//对应PlayerProperty
    [XmlAttribute("Sort")]
    public byte Sort;		//显示的优先级
    [XmlAttribute("Type")]
    public byte Type;		//显示类型（角色属性/敏捷 等等）
    [XmlAttribute("isFloat")]
    public byte isFloat;        //该属性是否为浮点类型
    [XmlAttribute("DescIndex")]
    public int DescIndex;	//描述文字的id
    /// <summary>
    /// Defaults to 1 when the XML omits the attribute.
    /// </summary>
    [XmlAttribute("FloatScale")]
    public float FloatScale = 1;//倍数
    [XmlAttribute("ServerAddID")]
    public int ServerAddID;//服务器算2参数之后，真正要显示的属性
    [XmlAttribute("ServerAddID2")]
    public int ServerAddID2;//服务器算2参数之后，真正要显示的属性
    [XmlAttribute("UpAdditionID")]
    public int UpAdditionID; //关联提升的属性
    [XmlAttribute("ShowPercent")]
    public byte ShowPercent;        //是否显示百分号
    [XmlAttribute("NameIndex")]
    public int NameIndex;//属性名字的位置
    [XmlAttribute("ShortNameIndex")]
    public int ShortNameIndex;//属性名字的位置
}
