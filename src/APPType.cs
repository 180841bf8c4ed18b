/// <summary>
/// Build kind, from BaseConfig's AppType.
/// </summary>
public enum APPType
{
    Development = 0,
    Release = 1,
}
