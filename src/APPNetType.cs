/// <summary>
/// Which server address of the app config to use, from BaseConfig's AppNetType.
/// </summary>
public enum APPNetType
{
    Local = 0,
    Real = 1,
}
