/*
 * Holds totem configuration loaded through XmlSerializer: an experience exchange rate, groove,
 * exchange and rune entries under a "Root" element. MyTotemRuneInfo keeps one rune's state as
 * plain properties. Its quality and Protect-table ID are fetched from DataManager by config index
 * on first read and then cached, so TotemRuneIndex should be set before either is read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[XmlRoot ("Root")]
public class TotemCon : ScriptableObject {
	// 经验互换率
	[XmlAttribute("ExpToExp")]
	public float ExpToExp;
	// 凹槽列表
	[XmlArray("GrooveList")]
	[XmlArrayItem(Type    = typeof (TotemPosInfo),
					ElementName = "Groove",
					IsNullable  = true)]
	public List <TotemPosInfo> posInfos = new List <TotemPosInfo> ();
	// 互换层级
	[XmlArray("Exchange")]
	[XmlArrayItem(Type    = typeof (TotemExchange),
					ElementName = "Item",
					IsNullable  = true)]
	public List <TotemExchange> exchangeList = new List <TotemExchange> ();
	// 符文
	[XmlElement("Rune")]
	public List <TotemRuneInfo> TotemRunes = new List <TotemRuneInfo>();
}

[Serializable]
public class MyTotemRuneInfo {

	private int mRuneID;					//id

	private int runeIndex;				    //配置表的id

	private int RuneLevel;					//等级

	private int RuneExp;					//经验

	private int mRuneType;					//类型

	private bool bInitQuality;             // 初始化品级标志

	private int _RuneProID;                // 魂石在Protect表中的ID

	private int runeQuality;               // 魂石品级

	private bool isEquip;                  //是否已经装备

	#region 属性

	public int TotemRuneType
	{
		get { return mRuneType; }
		set { mRuneType = value; }
	}

	public int TotemRuneID
	{
		get { return mRuneID; }
		set { mRuneID = value; }
	}

	public int TotemRuneIndex
	{
		get { return runeIndex; }
		set { runeIndex = value; }
	}

	public int TotemRuneLevel
	{
		get { return RuneLevel; }
		set { RuneLevel = value; }
	}

	public int TotemRuneExp
	{
		get { return RuneExp; }
		set { RuneExp = value; }
	}

	public bool IsEquip
	{
		get { return isEquip; }
		set { isEquip = value; }
	}

    /// <summary>
    /// 魂石的品质 1蓝色，2紫色，3橙色
    /// </summary>
    public int RuneQuality
    {
        get
        {
            if (!bInitQuality)
            {
                // The flag is set before the lookup, so it runs once per object, and a later
                // change to TotemRuneIndex does not refresh the quality.
                bInitQuality = true;
                RuneQuality = UnitySingleton<DataManager>.Instance.GetTotemRuneQualityByIndex(runeIndex);
            }
            return runeQuality;
        }
        set { runeQuality = value; }
    }

    /// <summary>
    /// 这个魂石在Protect表中的ID
    /// </summary>
	public int RuneProID
	{
		// Zero marks "not looked up", so a lookup returning 0 repeats on every read, and assigning
		// 0 forces a fresh lookup.
		get { if(_RuneProID == 0)  {     _RuneProID = UnitySingleton<DataManager>.Instance.GetTotemRuneProIDByIndex(runeIndex);   }         return _RuneProID; }
		set { _RuneProID = value; }
	}

	#endregion

}
