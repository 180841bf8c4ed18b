/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the systems the main screen's role buttons open.
/// </summary>
public enum To_Client_Function
{
    Client_Function_Genie = 60,
    Client_Function_Forge = 61,
    Client_Function_Social = 62,
    Client_Function_Shop = 63,
    Client_Function_Wing = 64,
}
