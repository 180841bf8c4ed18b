using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads an asset, or with loadAll every asset whose name starts with the asset name, from a
/// bundle once AssetBundleManager has it loaded.
/// </summary>
public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
{
    protected string m_AssetBundleName;
    protected string m_AssetName;
    protected string m_DownloadingError;
    protected Type m_Type;
    protected bool m_LoadAll;
    protected AssetBundleRequest m_Request = null;

    public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, Type type, bool loadAll)
    {
        m_AssetBundleName = bundleName;
        m_AssetName = assetName;
        m_Type = type;
        m_LoadAll = loadAll;
    }

    public override T GetAsset<T>()
    {
        if (m_Request != null && m_Request.isDone)
            return m_Request.asset as T;
        return null;
    }

    public override UnityEngine.Object[] GetAllAssets()
    {
        if (m_Request == null || !m_Request.isDone || m_Request.allAssets == null)
            return null;
        List<UnityEngine.Object> assets = new List<UnityEngine.Object>();
        foreach (UnityEngine.Object asset in m_Request.allAssets)
        {
            if (asset != null && asset.name.ToLower().StartsWith(m_AssetName))
                assets.Add(asset);
        }
        return assets.ToArray();
    }

    /// <summary>
    /// Starts the request once the bundle is loaded; false once it is started or the bundle failed.
    /// </summary>
    public override bool Update()
    {
        if (m_Request != null)
            return false;

        LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
        if (bundle != null)
        {
            if (m_LoadAll)
                m_Request = bundle.assetBundle.LoadAllAssetsAsync(m_Type);
            else
                m_Request = bundle.assetBundle.LoadAssetAsync(m_AssetName, m_Type);
            return false;
        }
        return m_DownloadingError == null;
    }

    public override bool IsDone()
    {
        if (m_Request == null && m_DownloadingError != null)
        {
            if (LOG.LogError)
                Debug.LogError(m_DownloadingError);
            return true;
        }
        return m_Request != null && m_Request.isDone;
    }
}
