//----- UI显示错误信息类型枚举 -----//
public enum SHOWMSGBOX_TYPE
{
    /// <summary>
    /// 空
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 屏幕中间任务交接
    /// </summary>
    COMMON = 1,
    /// <summary>
    /// 屏幕下方任务交接
    /// </summary>
    BOTTOMTIP = 2,
    /// <summary>
    /// 屏幕下方任务交接
    /// </summary>
    BOTTOMTIP_2 = 3,
    /// <summary>
    /// With no initializer, this value would still be 4, one past BOTTOMTIP_2.
    /// </summary>
    UISelectPet = 4,

    /// <summary>
    /// MAX is 999, far above the last real type, so types can be added below it without moving it.
    /// </summary>
    MAX = 999,
}
