/// <summary>
/// 显示层级分类
/// </summary>
public enum UIClassType
{
    /// <summary>
    /// Implicit numbering gives GameBase=0, FunctionUI=1, TipUI=2 and SmallFunction=3.
    /// </summary>
    GameBase = 0,
    FunctionUI,
    TipUI,
    SmallFunction,
}
