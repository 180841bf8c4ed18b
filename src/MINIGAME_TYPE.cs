/// <summary>
/// The boss kinds of the boss window (UIWorldBoss), each the number of its tab from the top:
/// world bosses, king bosses (in secret realms of four kinds) and XW bosses.
/// </summary>
public enum MINIGAME_TYPE
{
    MINIGAME_CMD_ENTER_WORLDBOSS = 1,
    MINIGAME_CMD_ENTER_KINGBOSS = 2,
    MINIGAME_CMD_ENTER_XW = 3,
}
