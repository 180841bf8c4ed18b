/// <summary>
/// The bag's settings (MiscConfig.packageC).
/// </summary>
public class PackageConfig
{
}
