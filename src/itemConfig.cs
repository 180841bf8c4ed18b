/// <summary>
/// Ids of the fight item functions.
/// </summary>
public class itemConfig
{
    /// <summary>
    /// Function ids (DataManager.FunctionCanUse).
    /// </summary>
    public enum EFunction
    {
        AutoFigt = 80,
    }
}
