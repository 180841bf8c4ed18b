using UnityEngine;

/// <summary>
/// Where this platform's resources lie: the bundles shipped in StreamingAssets and the ones
/// downloaded into the persistent folder, each under the platform's bundle folder.
/// </summary>
public static class Platform
{
    public static string Asset_LocalPath = string.Empty;
    public static string Asset_PersistenSavePath = string.Empty;
    public static string Asset_PersistenSoucePath = string.Empty;

    public static string AssetsBundleFolder()
    {
#if UNITY_ANDROID
        return "Android";
#elif UNITY_IPHONE
        return "IOS";
#else
        return "PC";
#endif
    }

    /// <summary>
    /// Sets the resource paths for this platform.
    /// </summary>
    public static void BaseSetting()
    {
        Asset_LocalPath = Application.streamingAssetsPath + "/" + AssetsBundleFolder() + "/";
        Asset_PersistenSavePath = Application.persistentDataPath + "/" + AssetsBundleFolder() + "/";
        Asset_PersistenSoucePath = Asset_PersistenSavePath;
    }
}
