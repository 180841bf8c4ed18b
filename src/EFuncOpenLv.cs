/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the systems whose red dots check that they are
/// open.
/// </summary>
public enum EFuncOpenLv
{
    /// <summary>
    /// 符文 (the totem window): the same function as FunctionType.FunctionType_Totem.
    /// </summary>
    ETOTEM = 71,
}
