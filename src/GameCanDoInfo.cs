/// <summary>
/// A thing the guide tip can point the player to (MiscConfig.candoList).
/// </summary>
public class GameCanDoInfo
{
}
