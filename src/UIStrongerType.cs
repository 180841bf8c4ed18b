using UnityEngine;

public enum UIStrongerType
{
    /// <summary>
    /// Only two real kinds, 1 and 2.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 变强
    /// </summary>
    Stronger = 1,
    /// <summary>
    /// 材料
    /// </summary>
    Material = 2
}
