using UnityEngine;

public enum UIGACITVE_TYPE
{
    /// <summary>
    /// Explicit values 1–3. A zero value reads as NULL.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 当日活动
    /// </summary>
    DAYACTIVE = 1,
    /// <summary>
    /// 时间活动
    /// </summary>
    TIMEACTIVE = 2,
    //活动部分
    /// <summary>
    /// 后台活动
    /// </summary>
    BACKSYSTEM = 3,
}
