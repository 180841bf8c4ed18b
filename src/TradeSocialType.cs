/*
 * 交易索引中，alliance和enemy代表了两种人
 */
public enum TradeSocialType
{
    /// <summary>
    /// Explicit values 0–2. NEUTRAL is the zero default of an uninitialised field.
    /// </summary>
    NEUTRAL_TRADE = 0,
    /// <summary>
    /// 联盟交易
    /// </summary>
    ALLIANCE_TRADE = 1,
    /// <summary>
    /// 宣战交易
    /// </summary>
    ENEMY_TRADE = 2,
}
