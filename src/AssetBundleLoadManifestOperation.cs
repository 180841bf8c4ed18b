/*
 * Loads the AssetBundleManifest asset and, once its request finishes, hands it to
 * AssetBundleManager so dependency lookups can work.
 */
using System;
using UnityEngine;

public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
{
    public AssetBundleLoadManifestOperation(string bundleName, string assetName, Type type)
        : base(bundleName, assetName, type,false)
    {
    }

    public override bool Update()
    {
        base.Update();
        if (m_Request != null && m_Request.isDone)
        {
            AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
            // Returning false drops this operation from the manager's in-progress list.
            return false;
        }
        else
            return true;
    }
}
