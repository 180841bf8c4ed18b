using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A boss of the boss window (BossConfig): its kind (MINIGAME_TYPE) and, for a king boss, the
/// secret realm it is in (SType, 1 to 4); what the list and the detail show of it; who may enter
/// (VIP level, gems) and the rewards it drops.
/// </summary>
public class MyBossInfo
{
    [XmlAttribute("Index")]
    public int Index;
    [XmlAttribute("BossType")]
    public int BossType;
    [XmlAttribute("SType")]
    public int SType;
    /// <summary>
    /// String id of the boss's name.
    /// </summary>
    [XmlAttribute("NameIndex")]
    public int NameIndex;
    /// <summary>
    /// The boss's original name: the role the player is sent to.
    /// </summary>
    [XmlAttribute("OrcName")]
    public string OrcName = string.Empty;
    [XmlAttribute("BossIconName")]
    public string BossIconName = string.Empty;
    [XmlAttribute("BossLv")]
    public int BossLv;
    /// <summary>
    /// The model shown, its height and scale.
    /// </summary>
    [XmlAttribute("ModelID")]
    public int ModelID;
    [XmlAttribute("PosY")]
    public float PosY;
    [XmlAttribute("fScale")]
    public float fScale = 1f;
    /// <summary>
    /// Above this level the player gets no reward from the boss.
    /// </summary>
    [XmlAttribute("MaxRewardLv")]
    public int MaxRewardLv;
    /// <summary>
    /// The VIP level needed to enter (0: anyone).
    /// </summary>
    [XmlAttribute("NeedVipLv")]
    public int NeedVipLv;
    /// <summary>
    /// Below this VIP level entering costs CostGem gems (0: never).
    /// </summary>
    [XmlAttribute("VipForceLv")]
    public int VipForceLv;
    [XmlAttribute("CostGem")]
    public int CostGem;
    /// <summary>
    /// 1 when the player may follow the boss.
    /// </summary>
    [XmlAttribute("bCanGZ")]
    public int bCanGZ;
    [XmlElement("Goods")]
    public List<BossGoods> goodsitem = new List<BossGoods>();
}
