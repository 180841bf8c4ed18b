/// <summary>
/// Called with a finished asset load.
/// </summary>
public delegate void LoadedHander(AssetBundleLoadAssetOperation request);
