public enum TopRightBtnType
{
    /// <summary>
    /// Values 0 and 2 are explicit, so Btn_Room is 3 and Btn_Arena is 4. Value 1 belongs to no
    /// member.
    /// </summary>
    None = 0,
    /// <summary>
    /// 常规屏幕
    /// </summary>
    Btn_Function = 2,
    /// <summary>
    /// 副本
    /// </summary>
    Btn_Room,
    /// <summary>
    /// 竞技场
    /// </summary>
    Btn_Arena,
}
