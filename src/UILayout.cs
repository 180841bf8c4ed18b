/// <summary>
/// ui的位置枚举
/// </summary>
public enum UILayout
{
    #region 左上内容
    /// <summary>
    /// Positions start at 1, so 0 belongs to no member and an unset field matches no layout.
    /// </summary>
    top = 1,
    topLeft = 2,
    topRgiht = 3,
    left = 4,
    center = 5,
    rgiht = 6,
    bottom = 7,
    bottomLeft = 8,
    bottomRight = 9,
    #endregion
    #region 右上内容
    /// <summary>
    /// The second set carries on from 10, so all layout values, 1 to 13, stay unique across the
    /// regions.
    /// </summary>
    top2 = 10,
    bottom2 = 11,
    bottomRight2 = 12,

    #endregion
    #region 中间
    center2 = 13,
    #endregion
}
