public enum ShowHUDType
{
    /// <summary>
    /// Implicit numbering runs CENTER=0, CENTER2=1 through BOTTOMRIGHT=5, so inserting a member
    /// shifts every value after it.
    /// </summary>
    CENTER = 0,		//中上
    CENTER2,		//中下
    TOPLEFT,        // 左上
    TOPRIGHT,       // 右上
    BOTTOMLEFT,     // 左下
    BOTTOMRIGHT,    // 右下
}
