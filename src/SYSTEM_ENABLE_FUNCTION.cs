/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the equipment window's locked tabs.
/// </summary>
public enum SYSTEM_ENABLE_FUNCTION
{
    /// <summary>
    /// 镶嵌石 (inlay)
    /// </summary>
    SYSTEM_ENABLE_FUNCTION_XIANGQIANSHI = 65,
    /// <summary>
    /// 套装 (suits)
    /// </summary>
    SYSTEM_ENABLE_FUNCTION_MORESUITS = 66,
    /// <summary>
    /// 重铸 (refine)
    /// </summary>
    SYSTEM_ENABLE_FUNCTION_CHONGZHU = 67,
}
