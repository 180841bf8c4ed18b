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
}
