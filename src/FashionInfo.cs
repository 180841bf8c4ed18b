using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One fashion of the fashion table: its name, icon and where it is had, the occupation that may
/// wear it (0 any), whether it can be bought or renewed and for how long at what price, and the
/// properties it gives.
/// </summary>
public class FashionInfo
{
    [XmlAttribute("Index")]
    public uint Index;
    /// <summary>
    /// String ids of the name and of where the fashion is had.
    /// </summary>
    [XmlAttribute("TextName")]
    public int TextName;
    [XmlAttribute("GetWayIndex")]
    public int GetWayIndex;
    [XmlAttribute("IconName")]
    public string IconName = string.Empty;
    [XmlAttribute("Occlimit")]
    public int Occlimit;
    /// <summary>
    /// 1 when the fashion can be bought, and renewed once owned.
    /// </summary>
    [XmlAttribute("CanBuy")]
    public int CanBuy;
    [XmlAttribute("CanReBuy")]
    public int CanReBuy;
    [XmlElement("Buy")]
    public List<FashionBuyInfo> buyInfo = new List<FashionBuyInfo>();
    [XmlElement("Pro")]
    public List<PropertyBase> pros = new List<PropertyBase>();

    /// <summary>
    /// The fight power the fashion's properties give the main player's occupation, summed and
    /// rounded up as a goods' (GoodsData.GetGoodsFightPower).
    /// </summary>
    public int GetFightPower()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        int occType = Occupation.GetOccupationType(player == null ? (byte)0 : player.byOccupation);
        float power = 0;
        for (int i = 0; i < pros.Count; i++)
        {
            power += MySingleton<Helper>.Instance.GetFightPower(occType, pros[i].Type, pros[i].Value, false);
        }
        return Mathf.CeilToInt(power);
    }
}
