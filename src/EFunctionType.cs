/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the systems whose pages check them themselves.
/// </summary>
public enum EFunctionType
{
    /// <summary>
    /// The genie (pet) system, the same function as To_Client_Function.Client_Function_Genie.
    /// </summary>
    FT_GENIE = 60,
}

namespace MuGame { }
