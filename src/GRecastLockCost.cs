using System;
using System.Xml.Serialization;

/// <summary>
/// XML attribute names, not field names, must match the config data.
/// </summary>
[Serializable]
/// <summary>
/// 锁定花费
/// </summary>
public class GRecastLockCost
{
	//	当前锁定数量
	[XmlAttribute("LockNum")]
	public int LockNum;
	[XmlAttribute("StuffCount")]
	public int StuffCount;  //  升阶石数量
	[XmlAttribute("GemCost")]
	public int GemCost; // 锁定花费钻石
}
