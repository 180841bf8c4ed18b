/// <summary>
/// The lottery window's tabs (UILottery), in tab order from 1.
/// </summary>
public enum LotteryType
{
    NULL_LOTTERY = 0,
    EQUIP_LOTTERY = 1,
    TOTEM_LOTTERY = 2,
}
