using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads assets from bundles through AssetBundleManager, as coroutines, and hands each finished
/// load to its handler. Base bundles loaded whole stay loaded.
/// </summary>
public class AssetLoader : MonoBehaviour
{
    /// <summary>
    /// Assets of the base bundles, by bundle.
    /// </summary>
    public readonly Dictionary<string, UnityEngine.Object[]> baseAssets = new Dictionary<string, UnityEngine.Object[]>();

    public IEnumerator Load(string assetBundleName, string assetName, Type type, LoadedHander onLoaded)
    {
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, type);
        if (request == null)
            yield break;
        yield return StartCoroutine(request);
        if (onLoaded != null)
            onLoaded(request);
    }

    /// <summary>
    /// Loads a texture: the asset of that name from its own bundle, named after it in lower case
    /// ("name.unity3d").
    /// </summary>
    public IEnumerator LoadTexture(string textureName, LoadedHander onLoaded)
    {
        return Load(textureName.ToLower() + ".unity3d", textureName, typeof(Texture), onLoaded);
    }

    /// <summary>
    /// Loads an effect: the object of that name from its own bundle, named after it in lower case
    /// ("name.unity3d"). An effect without a name loads nothing.
    /// </summary>
    public IEnumerator LoadEffect(string effectName, LoadedHander onLoaded)
    {
        if (string.IsNullOrEmpty(effectName))
            return Nothing();
        return Load(effectName.ToLower() + ".unity3d", effectName, typeof(GameObject), onLoaded);
    }

    static IEnumerator Nothing()
    {
        yield break;
    }

    public IEnumerator LoadAllBase(string assetBundleName, string assetName)
    {
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAllAssetAsync(assetBundleName, assetName, typeof(UnityEngine.Object));
        if (request == null)
            yield break;
        yield return StartCoroutine(request);
        UnityEngine.Object[] assets = request.GetAllAssets();
        if (assets != null)
            baseAssets[assetBundleName] = assets;
    }

    /// <summary>
    /// Loads a texture as LoadTexture does and hands the load, with userData, to onLoaded.
    /// </summary>
    public IEnumerator LoadTexture(string textureName, LoadedCommonHander onLoaded, object userData)
    {
        return Load(textureName.ToLower() + ".unity3d", textureName, typeof(Texture), delegate (AssetBundleLoadAssetOperation request)
        {
            if (onLoaded != null)
                onLoaded(request, userData);
        });
    }
}
