/// <summary>
/// Indexes of the settings in the player's key values (Player.HotKey), which the server keeps and
/// PlayerManager.SendSetKey changes. 7 is the one Player.GetShowEquip reads for the fashion.
/// </summary>
public enum SETKEY_TYPE
{
    /// <summary>
    /// 0: the fashion is shown over the equipment; 1: it is not.
    /// </summary>
    SHOW_CLOTH = 7,
    /// <summary>
    /// 1: others may see where the player is.
    /// </summary>
    SHOW_POS = 8,
    /// <summary>
    /// 1: friend requests are refused.
    /// </summary>
    SET_FRIENDREQ = 9,
    /// <summary>
    /// 1: team requests are refused.
    /// </summary>
    SET_TEAMREQ = 10,
    /// <summary>
    /// 1: trade (family) requests are refused.
    /// </summary>
    SET_TRADEREQ = 11,
    /// <summary>
    /// 0: the ShenMo (divine ink) is used by itself; 1: it is not.
    /// </summary>
    SET_SHENMO = 12,
}
