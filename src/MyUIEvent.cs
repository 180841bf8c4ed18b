/// <summary>
/// The ids of the windows' events (UIEvent).
/// </summary>
public static class MyUIEvent
{
    /// <summary>
    /// The compose window (UIHeCheng): its type list, the selected type's sub types, the selected
    /// sub type's goods, and the selected goods' recipe.
    /// </summary>
    public const int HC_UpdateType = 1;
    public const int HC_UpdateSubType = 2;
    public const int HC_UpdateGoodsList = 3;
    public const int HC_UpdateOneGoods = 4;
}
