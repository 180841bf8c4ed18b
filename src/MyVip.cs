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
        vipLV = 0;
        foreach (VipLevelInfo level in Levels())
        {
            if (value >= level.Value && level.Level > vipLV)
                vipLV = level.Level;
        }
    }

    static System.Collections.Generic.List<VipLevelInfo> Levels()
    {
        if (config == null)
            config = MyXML.LoadXml<VipConfig>(UnityEngine.Application.streamingAssetsPath + "/VipConfig.xml", true) ?? new VipConfig();
        return config.levels;
    }

    /// <summary>
    /// How many of that privilege (by its index, e.g. 101: free teleports) the player's VIP level
    /// gives in the VIP level table; 0 when it gives none.
    /// </summary>
    public static int GetVipCountByIndex(int index)
    {
        foreach (VipLevelInfo level in Levels())
        {
            if (level.Level != vipLV)
                continue;
            VipPrivilegeCount privilege = level.privileges.Find(p => p.Index == index);
            return privilege == null ? 0 : privilege.Count;
        }
        return 0;
    }
}
