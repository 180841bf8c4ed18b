using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's currencies: their amounts, as the server sent them, and the currency table,
/// read from StreamingAssets/CurrencyConfig.xml on first use.
/// </summary>
public static class GameCurrency
{
    static uint[] money = new uint[0];
    static CurrencyConfig config;
    static List<int> types;

    /// <summary>
    /// The types of the currency table, in its order.
    /// </summary>
    public static List<int> currencyList
    {
        get
        {
            Load();
            return types;
        }
    }

    /// <summary>
    /// Takes the player's amounts from the server: the amount of each currency at its EMoneyList
    /// value.
    /// </summary>
    public static void SetMoney(uint[] amounts)
    {
        money = amounts ?? new uint[0];
    }

    /// <summary>
    /// Takes the player's new amount of one currency from the server.
    /// </summary>
    public static void SetMoney(EMoneyList type, uint amount)
    {
        int i = (int)type;
        if (i >= money.Length)
            System.Array.Resize(ref money, i + 1);
        money[i] = amount;
    }

    /// <summary>
    /// The player's amount of that currency; 0 when the server sent none.
    /// </summary>
    public static uint GetCurrency(EMoneyList type)
    {
        int i = (int)type;
        return i >= 0 && i < money.Length ? money[i] : 0;
    }

    /// <summary>
    /// Whether the player has at least need of that currency.
    /// </summary>
    public static bool GetCurrencyEnough(EMoneyList type, int need)
    {
        return GetCurrency(type) >= need;
    }

    /// <summary>
    /// The table's row of that currency type; null when it has none.
    /// </summary>
    public static CurrencyInfo GetCurrency(int type)
    {
        Load();
        return config.Items.Find(c => c.ID == type);
    }

    /// <summary>
    /// The player's gold, gems and coupons (currency types 51, 52 and 53).
    /// </summary>
    public static uint Gold
    {
        get { return GetCurrency(EMoneyList.EML_GOLD); }
    }

    public static uint Gem
    {
        get { return GetCurrency(EMoneyList.EML_GEM); }
    }

    public static uint Coupons
    {
        get { return GetCurrency(EMoneyList.EML_COUPONS); }
    }

    /// <summary>
    /// The icon (sprite name) of that currency type; empty when the table has no such type.
    /// </summary>
    public static string GetCurrencyIcon(int type)
    {
        CurrencyInfo info = GetCurrency(type);
        return info == null ? string.Empty : info.IconName;
    }

    /// <summary>
    /// The name of that currency type, from the string table; empty when the table has no such
    /// type.
    /// </summary>
    public static string GetCurrencyName(int type)
    {
        CurrencyInfo info = GetCurrency(type);
        return info == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(info._Name);
    }

    /// <summary>
    /// The goods that stands for that currency type (its table Index, for the no-goods tip); 0
    /// when there is none.
    /// </summary>
    public static int GetCurrencyGoodsIndex(int type)
    {
        CurrencyInfo info = GetCurrency(type);
        return info == null ? 0 : info.GoodsIndex;
    }

    static void Load()
    {
        if (config != null)
            return;
        config = MyXML.LoadXml<CurrencyConfig>(Application.streamingAssetsPath + "/CurrencyConfig.xml", true);
        if (config == null)
        {
            if (LOG.LogError)
                Debug.LogError("currency table missing");
            config = new CurrencyConfig();
        }
        types = config.Items.ConvertAll(c => c.ID);
    }
}
