/// <summary>
/// A secret realm (MiJing) of the secret realm list (MiscConfig.mjInfos).
/// </summary>
public class MiJingInfo
{
}
