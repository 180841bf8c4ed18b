/// <summary>
/// An activity's state, as ActiveManager.GetActiveState gives it: 4 while it runs.
/// </summary>
public enum EServerActiveState
{
    SHAS_START = 4,
}
