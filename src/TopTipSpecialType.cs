public enum TopTipSpecialType
{
    /// <summary>
    /// NULL means no special top tip. Only the tower wait state is defined, at 1.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 爬塔 等待挑战
    /// </summary>
    ThousandTowerWait = 1,
}
