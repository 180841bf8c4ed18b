/// <summary>
/// What a cost prompt is for: the key under which the player's "don't ask again" for it is kept
/// (UIManager.TryGoodsTip_Coupon, TryGoodsTip_Gold).
/// </summary>
public enum KeyType
{
    Enchant,
    Xuanshang_Refresh,
}
