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
    /// Takes the main player's new VIP value. The VIP level table that turns a value into a level
    /// is not in this build, so vipLV keeps the level it has.
    /// </summary>
    public static void SetData(int value)
    {
        vipValue = value;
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
