/// <summary>
/// The main player's VIP state.
/// </summary>
public static class MyVip
{
    /// <summary>
    /// The VIP level shown, 0 for none.
    /// </summary>
    public static int vipLV;

    /// <summary>
    /// The player's own VIP level, without the trial VIP (which only shows while vipLV is 0).
    /// </summary>
    public static int VipRealLV
    {
        get { return vipLV; }
    }

    /// <summary>
    /// The main player's VIP value (the VIP experience recharges give), from the server.
    /// </summary>
    public static int vipValue;

    /// <summary>
    /// The VIP level table (StreamingAssets/VipConfig.xml); read when first needed.
    /// </summary>
    static VipConfig config;

    /// <summary>
    /// Takes the main player's new VIP value: vipLV is the highest level of the VIP level table
    /// whose value it reaches, 0 for none.
    /// </summary>
    public static void SetData(int value)
    {
        vipValue = value;
        if (config == null)
            config = MyXML.LoadXml<VipConfig>(UnityEngine.Application.streamingAssetsPath + "/VipConfig.xml", true) ?? new VipConfig();
        vipLV = 0;
        for (int i = 0; i < config.levels.Count; i++)
        {
            if (value >= config.levels[i].Value && config.levels[i].Level > vipLV)
                vipLV = config.levels[i].Level;
        }
    }

    /// <summary>
    /// How many of that privilege (by its index in the VIP privilege table, e.g. 101: free
    /// teleports) the player's VIP level gives. The VIP privilege table is not in this build, so
    /// no level gives any: 0.
    /// </summary>
    public static int GetVipCountByIndex(int index)
    {
        return 0;
    }
}
