/// <summary>
/// The steps of UICheckData's update check.
/// </summary>
public enum EUpdateType
{
    _GetAppConfig,
    _CheckProgram,
    _CheckAssets,
    _CheckAssetsOver,
}
