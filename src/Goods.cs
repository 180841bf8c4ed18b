using System.Collections.Generic;

/// <summary>
/// One goods the player holds (in a bag, the storage or worn), as the server sends it. What the
/// goods is (name, icon, quality) comes from the goods table through OrgName.
/// </summary>
public class Goods
{
    /// <summary>
    /// The server's id of this goods.
    /// </summary>
    public uint ID;
    /// <summary>
    /// The id it got when it was made (Player.UseGoodsByCreateID uses one goods by it).
    /// </summary>
    public ulong m_CreateID;
    /// <summary>
    /// The goods table name (OrigName) of its kind.
    /// </summary>
    public string OrgName = string.Empty;
    public int Amount;
    /// <summary>
    /// Its slot in its container.
    /// </summary>
    public int PackegPos;
    /// <summary>
    /// When a time-limited goods stops being effective, in server seconds since 1970; 0 for never.
    /// </summary>
    public uint ExpireTime;
    /// <summary>
    /// The addon properties of this goods (upgrade level, suit and the like), by type.
    /// </summary>
    public Dictionary<EGOODS_ADDON_PRO, PropertyBase> Addons = new Dictionary<EGOODS_ADDON_PRO, PropertyBase>();

    /// <summary>
    /// Reads the goods' base info from the server's data, in this order: uint ID, ulong create
    /// id, string OrgName (int byte count, then UTF-8), int Amount, uint ExpireTime, int addon
    /// count, then per addon int Type and int Value.
    /// </summary>
    public void SetBaseInfo(BinarySerializer bs)
    {
        ID = bs.ReadUInt();
        m_CreateID = bs.ReadULong();
        OrgName = bs.ReadString();
        Amount = bs.ReadInt();
        ExpireTime = bs.ReadUInt();
        Addons.Clear();
        int num = bs.ReadInt();
        for (int i = 0; i < num; i++)
        {
            PropertyBase pro = new PropertyBase(bs.ReadInt(), bs.ReadInt());
            // A repeated type keeps the last value.
            Addons[(EGOODS_ADDON_PRO)pro.Type] = pro;
        }
    }

    /// <summary>
    /// The value of that addon; 0 when the goods has none.
    /// </summary>
    public int GetAddValue(EGOODS_ADDON_PRO type)
    {
        PropertyBase pro;
        if (Addons.TryGetValue(type, out pro))
            return pro.Value;
        return 0;
    }

    /// <summary>
    /// That addon entry; null when the goods has none.
    /// </summary>
    public PropertyBase GetAddon(EGOODS_ADDON_PRO type)
    {
        PropertyBase pro;
        Addons.TryGetValue(type, out pro);
        return pro;
    }

    /// <summary>
    /// The goods' name as shown: its kind's name in the colour of its quality (the goods table);
    /// the OrgName for goods the table does not hold.
    /// </summary>
    public string DisName
    {
        get
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
            return gd == null ? OrgName : gd.GetName(true);
        }
    }

    /// <summary>
    /// False once the time of a time-limited goods has passed.
    /// </summary>
    public bool GoodsIsEffective
    {
        get { return ExpireTime == 0 || ExpireTime > Global.ServerTimeForSecond; }
    }

    /// <summary>
    /// Whether the bag's auto sell may sell it: equipment the shop takes that is no better than
    /// what the main player wears.
    /// </summary>
    public bool CanAuotoSell
    {
        get
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
            if (gd == null || !gd.CanBeSale || gd.Type != GOODS_TYPE.GT_EQUIPMENT)
                return false;
            Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
            return player != null && !player.BInEquip(ID) && !player.BetterGoods(this);
        }
    }

    /// <summary>
    /// The goods' score: its kind's base score (the goods table's BaseScore), and its whole table
    /// score, base and star (BaseScore + StarScore, as GoodsManager.IsBetter weighs it). 0 for
    /// goods the table does not hold.
    /// </summary>
    public int BaseScore
    {
        get
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
            return gd == null ? 0 : gd.BaseScore;
        }
    }

    public int TotalScore
    {
        get
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
            return gd == null ? 0 : gd.BaseScore + gd.StarScore;
        }
    }

    /// <summary>
    /// The fight power the goods gives: its kind's (GoodsData.GetGoodsFightPower); 0 for goods
    /// the table does not hold.
    /// </summary>
    public int GetGoodsFightPower()
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
        return gd == null ? 0 : gd.GetGoodsFightPower();
    }

    /// <summary>
    /// The goods' legendary properties: its addons of types 2200 to 2300.
    /// </summary>
    public List<PropertyBase> LegendProList
    {
        get
        {
            List<PropertyBase> list = new List<PropertyBase>();
            foreach (PropertyBase pro in Addons.Values)
            {
                if (pro.Type >= 2200 && pro.Type <= 2300)
                    list.Add(pro);
            }
            return list;
        }
    }

    /// <summary>
    /// Whether the goods may be donated to the trade depot, and what the donation is worth.
    /// </summary>
    public bool CanDonor;
    public int DonorValue;

    /// <summary>
    /// Whether the goods may be put up at the auction house: 1 it may.
    /// </summary>
    public int AuctionState;

    public int GetAuctionState()
    {
        return AuctionState;
    }

    /// <summary>
    /// The inlay holes of the goods that are open: those its stage (StepLv) reaches, and the VIP
    /// ones once the VIP privilege 102 is had (the inlay table's holes 1 to 4).
    /// </summary>
    public int GetInlayHoleNum()
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(OrgName);
        if (gd == null)
            return 0;
        int num = 0;
        for (int pos = 1; pos <= 4; pos++)
        {
            InlayHoleInfo info = UnitySingleton<DataManager>.Instance.GetInlayHoleByPos(pos);
            if (info == null)
                continue;
            if ((info.openType == 1 && info.Value <= gd.StepLv) || (info.openType == 2 && MyVip.GetVipCountByIndex(102) > 0))
                num++;
        }
        return num;
    }
}
