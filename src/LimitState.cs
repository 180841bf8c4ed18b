/// <summary>
/// What the main player's state forbids now, as the server sets it.
/// </summary>
public static class LimitState
{
    public static LimitStateFlag flags = new LimitStateFlag();

    /// <summary>
    /// Whether using goods is forbidden now.
    /// </summary>
    public static bool GetUseitemLimit()
    {
        return flags.GetUseitemLimit();
    }
}
