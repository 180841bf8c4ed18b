/// <summary>
/// 打开ui的 方式：
/// </summary>
public enum UIOpenType
{
	/// <summary>
	/// 正常打开，最大层级+2
	/// </summary>
	InTheDeepMax =1,
	/// <summary>
	/// 打开顶层，调用后会把ui向上移2个层级
	/// </summary>
	InTheTop = 2,
    /// <summary>
    /// 就在原地
    /// </summary>
    InFastenDeep = 3,
	/// <summary>
	/// 如果层级相同替换
	/// </summary>
	CloseSameType = 4,	
}
