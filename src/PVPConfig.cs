/// <summary>
/// The PVP activity's settings (MiscConfig.PActiveConfig).
/// </summary>
public class PVPConfig
{
}
