/// <summary>
/// The gold room's costs (MiscConfig.goldRoomC).
/// </summary>
public class GoldRoomCostConfig
{
}
