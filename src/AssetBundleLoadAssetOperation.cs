/*
 * Abstract load operation that adds getters for the loaded asset, either typed or all at once.
 */
using UnityEngine;

public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;

    public abstract UnityEngine.Object[] GetAllAssets();

    protected AssetBundleLoadAssetOperation()
    {
    }
}
