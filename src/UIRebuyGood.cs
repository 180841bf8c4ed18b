/// <summary>
/// The window that renews a time-limited goods. Only its opener is in this build.
/// </summary>
public class UIRebuyGood : UIWindow
{
    /// <summary>
    /// The goods to renew (its server id) and the goods table Index whose price renews it.
    /// </summary>
    public static uint rebuyGoodsID;
    public static int rebuyGoodIndex;

    /// <summary>
    /// Opens the window for that goods.
    /// </summary>
    public static void OpenRebuy(uint goodsID, int goodIndex)
    {
        rebuyGoodsID = goodsID;
        rebuyGoodIndex = goodIndex;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRebuyGood);
    }
}
