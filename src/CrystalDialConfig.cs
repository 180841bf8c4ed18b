/// <summary>
/// The crystal dial's settings (MiscConfig.cdc).
/// </summary>
public class CrystalDialConfig
{
}
