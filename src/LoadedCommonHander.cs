/// <summary>
/// Called with a finished asset load and the value the caller passed along.
/// </summary>
public delegate void LoadedCommonHander(AssetBundleLoadAssetOperation request, object obj);
