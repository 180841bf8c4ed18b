/// <summary>
/// The arena window. Only its red-dot check is in this build.
/// </summary>
public class UIArena : UIWindow
{
    /// <summary>
    /// Red dot: the arena is open and the player has challenges left today (or has no limit).
    /// </summary>
    public static bool ChechRedTip()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        ActiveManager activeManager = UnitySingleton<ActiveManager>.Instance;
        int id = (int)ActiveType.Arena;
        if (player == null || !activeManager.GetActiveIsOpen(id))
        {
            return false;
        }
        int maxCount = activeManager.GetActiveMaxCount(id);
        if (maxCount == -1)
        {
            return true;
        }
        return player.GetIntData(activeManager.GetActiveByID(id).Script) < maxCount;
    }
}
