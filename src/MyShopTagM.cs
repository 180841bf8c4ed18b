/// <summary>
/// The game shop's tags (MiscConfig.myShopT).
/// </summary>
public class MyShopTagM
{
}
