using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The goods table by Index and by original name, and the comparisons the bag makes with it.
/// </summary>
public class GoodsManager : UnitySingleton<GoodsManager>
{

    readonly Dictionary<int, GoodsData> goodsByIndex = new Dictionary<int, GoodsData>();
    readonly Dictionary<string, GoodsData> goodsByName = new Dictionary<string, GoodsData>();

    /// <summary>
    /// Takes the goods table (a GoodsConfig): indexes each goods by its Index and its OrigName and
    /// builds its addon and enchant lookups. The first row of an Index or name wins.
    /// </summary>
    public void OnLoadGoods(UnityEngine.Object asset)
    {
        GoodsConfig config = asset as GoodsConfig;
        if (config == null)
            return;
        for (int i = 0; i < config.goods.Count; i++)
        {
            GoodsData gd = config.goods[i];
            gd.additionIndex = new Dictionary<EGOODS_ADDON_PRO, PropertyBase>();
            for (int j = 0; j < gd.addInfo.Count; j++)
            {
                if (!gd.additionIndex.ContainsKey((EGOODS_ADDON_PRO)gd.addInfo[j].Type))
                    gd.additionIndex[(EGOODS_ADDON_PRO)gd.addInfo[j].Type] = gd.addInfo[j];
            }
            gd.enchantAddIndex = new Dictionary<EGOODS_ADDON_PRO, EnchantInfo>();
            for (int j = 0; j < gd.enchantInfo.Count; j++)
            {
                if (!gd.enchantAddIndex.ContainsKey((EGOODS_ADDON_PRO)gd.enchantInfo[j].Type))
                    gd.enchantAddIndex[(EGOODS_ADDON_PRO)gd.enchantInfo[j].Type] = gd.enchantInfo[j];
            }
            if (goodsByIndex.ContainsKey(gd.GoodIndex) || (gd.GoodsName != null && goodsByName.ContainsKey(gd.GoodsName)))
            {
                if (LOG.LogError)
                    Debug.LogError("goods repeated: " + gd.GoodIndex + " " + gd.GoodsName);
                continue;
            }
            goodsByIndex[gd.GoodIndex] = gd;
            if (gd.GoodsName != null)
                goodsByName[gd.GoodsName] = gd;
        }
    }

    /// <summary>
    /// The goods of that table Index; null when the table has none.
    /// </summary>
    public GoodsData GetGoods(int index)
    {
        GoodsData gd;
        goodsByIndex.TryGetValue(index, out gd);
        return gd;
    }

    /// <summary>
    /// The goods of that original name (OrigName); null when the table has none.
    /// </summary>
    public GoodsData GetGoods(string orgName)
    {
        GoodsData gd = null;
        if (orgName != null)
            goodsByName.TryGetValue(orgName, out gd);
        return gd;
    }

    /// <summary>
    /// The original name of the goods of that Index; empty when the table has none.
    /// </summary>
    public string GetGoodsOrcName(int index)
    {
        GoodsData gd = GetGoods(index);
        return gd == null ? string.Empty : gd.GoodsName;
    }

    /// <summary>
    /// The shown name of the goods of that Index, in its quality's colour when withColor is set;
    /// empty when the table has no such goods.
    /// </summary>
    public string GetGoodsName(uint index, bool withColor)
    {
        GoodsData gd = GetGoods((int)index);
        return gd == null ? string.Empty : gd.GetName(withColor);
    }

    /// <summary>
    /// The model of the goods of that Index for a character of that gender; 0 when the table has
    /// no such goods.
    /// </summary>
    public int GetModelIDBySex(int index, byte gender)
    {
        GoodsData gd = GetGoods(index);
        return gd == null ? 0 : gd.GetModelIDBySex((EGENDER)gender);
    }

    /// <summary>
    /// Whether goods is better than the equipment it would replace: anything beats an empty slot,
    /// else its table score (BaseScore + StarScore) must be higher. Goods missing from the table
    /// are never better.
    /// </summary>
    public bool IsBetter(Goods goods, Goods equipped)
    {
        if (goods == null)
            return false;
        GoodsData gd = GetGoods(goods.OrgName);
        if (gd == null)
            return false;
        if (equipped == null)
            return true;
        GoodsData egd = GetGoods(equipped.OrgName);
        if (egd == null)
            return true;
        return gd.BaseScore + gd.StarScore > egd.BaseScore + egd.StarScore;
    }
}
