/// <summary>
/// Function ids (DataManager.FunctionCanUse) of the role's own systems.
/// </summary>
public enum FunctionType
{
    FunctionType_Skill = 70,
    FunctionType_Totem = 71,
}
