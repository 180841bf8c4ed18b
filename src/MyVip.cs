/// <summary>
/// The main player's VIP state.
/// </summary>
public static class MyVip
{
    /// <summary>
    /// The VIP level shown, 0 for none.
    /// </summary>
    public static int vipLV;
}
