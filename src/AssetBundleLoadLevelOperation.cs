using UnityEngine;

public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
{
    protected string assetBundleName;
    protected string levelName;
    protected bool isAdditive;
    protected string downloadingError;
    protected AsyncOperation asyncRequest;
    public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
    {
        this.assetBundleName = assetbundleName;
        this.levelName = levelName;
        this.isAdditive = isAdditive;
    }

    /// <summary>
    /// Returning true keeps this operation in the manager's in-progress list. Returning false
    /// removes it, which happens once the scene load has been started or the download failed.
    /// </summary>
    public override bool Update()
    {
        if (asyncRequest != null)
            return false;

        LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(assetBundleName, out downloadingError);
        if (bundle != null)
        {
            if (isAdditive)
                asyncRequest = Application.LoadLevelAdditiveAsync(levelName);
            else
                asyncRequest = Application.LoadLevelAsync(levelName);
            return false;
        }
        else
        {
            // The bundle or one of its dependencies is not ready yet: keep polling, unless the
            // download failed.
            return downloadingError == null;
        }
    }

    public override bool IsDone()
    {
        // A download error with no scene load started ends the operation, so a waiting coroutine
        // stops.
        if (asyncRequest == null && downloadingError != null)
        {
            if (LOG.LogError)
            {
                Debug.LogError(downloadingError);
            }
            return true;
        }
        else
        {
            return asyncRequest != null && asyncRequest.isDone;
        }
    }
}
