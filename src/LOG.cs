/// <summary>
/// Log switches; BaseConfig's Log level sets them at start.
/// </summary>
public static class LOG
{
    public static bool Log = true;
    public static bool LogError = true;
}
