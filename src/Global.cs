/// <summary>
/// Game-wide values.
/// </summary>
public static class Global
{
    /// <summary>
    /// The game type the app config names.
    /// </summary>
    public static int GameType_;
}
